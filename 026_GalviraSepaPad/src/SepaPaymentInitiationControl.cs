using System;
using System.Windows.Forms;
using Galvira.Sepa;

namespace Galvira.SepaPad
{
    /// <summary>
    /// Base of the two detail panels: the form hands the selected message, group and transaction
    /// to Update, and a panel marks a field whose value the model refused with SetError.
    /// </summary>
    public abstract class SepaPaymentInitiationControl : UserControl
    {
        private ErrorProvider m_aErrorProvider;

        protected SepaPaymentInitiationControl()
        {
            m_aErrorProvider = new ErrorProvider();
            m_aErrorProvider.ContainerControl = this;
        }

        internal abstract void Update(SepaMessageInfo aMessageInfo, SepaPaymentInitiation aPaymentInitiation, SepaPaymentInformation aPaymentInformation, SepaTransactionInformation aTransactionInformation);

        protected void SetError(Control aControl, Exception e)
        {
            m_aErrorProvider.SetError(aControl, e.Message);
        }

        protected void RemoveError(Control aControl)
        {
            m_aErrorProvider.SetError(aControl, String.Empty);
        }
    }
}
