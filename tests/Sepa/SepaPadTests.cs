/*
 * Drives SepaPad's main form as a user would: it fills the panel's controls by name, saves the
 * document, opens it again and compares the values. Helpers find controls anywhere in a form, call
 * non-public handlers and properties by reflection, and click entries of the File/New menu. Save
 * writes through the form's private _WriteDocument into a temporary XML file. Open loads that file
 * into a new form's Document and selects the first transaction node, which fills the panel the
 * asserts read. The WinForms collection keeps these tests from running in parallel with others of
 * that collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Galvira.Sepa;
using Galvira.SepaPad;
using Xunit;

namespace K3.Tests.Sepa
{
    /// <summary>SepaPad as a user drives it: File/New, typing into the panel, saving, opening again.
    /// The file dialogs are left out: the tests do what the Save and Open handlers do with the chosen file.</summary>
    [Collection("WinForms")]
    public class SepaPadTests
    {
        private static T Find<T>(Control aParent, string sName) where T : Control
        {
            // Passing true makes Controls.Find search all descendants. Single throws when the name
            // is missing or used twice, so a renamed control fails the test at once.
            return (T)aParent.Controls.Find(sName, true).Single();
        }

        private static object Private(object aObject, string sMethod, params object[] aArguments)
        {
            // Only non-public instance methods are searched. An unknown name makes GetMethod
            // return null, and the Invoke call then throws.
            return aObject.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(aObject, aArguments);
        }

        private static SepaPadForm NewForm()
        {
            SepaPadForm aForm = new SepaPadForm();
            // Showing the form creates its window handles. RightClick relies on them, because the
            // tree's node bounds come from a created tree.
            aForm.Show();
            return aForm;
        }

        private static void ClickNew(SepaPadForm aForm, string sMenuItem)
        {
            ToolStripMenuItem aFile = (ToolStripMenuItem)aForm.MainMenuStrip.Items["fileToolStripMenuItem"];
            ToolStripMenuItem aNew = (ToolStripMenuItem)aFile.DropDownItems["newToolStripMenuItem"];
            // The item name picked under File and then New decides which kind of payment document
            // is created.
            aNew.DropDownItems[sMenuItem].PerformClick();
        }

        /// <summary>Save: the handler writes the document to the chosen file.</summary>
        private static string Save(SepaPadForm aForm)
        {
            string sPath = Path.Combine(Path.GetTempPath(), "sepapad-" + Guid.NewGuid().ToString("N") + ".xml");
            using (Stream aStream = File.Create(sPath))
            {
                // The stream is disposed when the using block ends, so the file is complete and
                // closed before anything reads it back.
                Private(aForm, "_WriteDocument", aStream);
            }
            return sPath;
        }

        /// <summary>Open: the handler reads the chosen file and makes it the form's document; then the
        /// first transaction is selected in the tree.</summary>
        private static SepaPadForm Open(string sPath)
        {
            SepaPadForm aForm = NewForm();
            // Document is not public and is set by reflection with the freshly loaded
            // SepaDocument.
            aForm.GetType().GetProperty("Document", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(aForm, SepaDocument.NewDocument(sPath));
            TreeView aTree = Find<TreeView>(aForm, "m_aTreeView");
            // The third tree level holds the transactions, as
            // LastTransactionOfAGroupCannotBeDeleted shows by adding one under the second level.
            // Selecting the first one fills the panel.
            aTree.SelectedNode = aTree.Nodes[0].Nodes[0].Nodes[0];
            return aForm;
        }

        /// <summary>A right click on a node of the tree: the form's mouse handlers enable the context menu.</summary>
        private static void RightClick(SepaPadForm aForm, TreeNode aNode)
        {
            // The click point lies 5 pixels inside the node's bounds, so a hit test at that point
            // finds this node. It is a single click with no wheel delta.
            MouseEventArgs aRightClick = new MouseEventArgs(MouseButtons.Right, 1, aNode.Bounds.X + 5, aNode.Bounds.Y + 5, 0);
            // Both handlers are called, down before up, in the order a real click raises them.
            Private(aForm, "treeView_MouseDown", aNode.TreeView, aRightClick);
            Private(aForm, "treeView_MouseUp", aNode.TreeView, aRightClick);
        }

        [Fact]
        public void CreditTransferMadeInThePanelIsSavedAndOpenedAgain()
        {
            string sPath;
            using (SepaPadForm aForm = NewForm())
            {
                ClickNew(aForm, "newCreditTransferPaymentInitiationV3ToolStripMenuItem");
                Find<TextBox>(aForm, "initiatingPartyNameTextBox").Text = "Musterfirma GmbH";
                Find<TextBox>(aForm, "debtorNameTextBox").Text = "Musterfirma GmbH";
                // The IBAN is typed with spaces, but the XML and the reopened field hold it
                // without them, so the input is normalized when stored.
                Find<TextBox>(aForm, "debtorIbanTextBox").Text = "DE89 3704 0044 0532 0130 00";
                Find<TextBox>(aForm, "debtorBicTextBox").Text = "COBADEFFXXX";
                Find<DateTimePicker>(aForm, "dateOfExecutionDateTimePicker").Value = new DateTime(2030, 5, 17);
                Find<TextBox>(aForm, "creditorNameTextBox").Text = "Erika Mustermann";
                Find<TextBox>(aForm, "creditorIbanTextBox").Text = "DE02120300000000202051";
                // The amount text uses N2 in the current culture, while the XML below holds it
                // with a decimal point. The panel therefore parses culture-formatted text, and the
                // file is written culture-independently.
                Find<TextBox>(aForm, "amountTextBox").Text = 1234.56m.ToString("N2");
                Find<TextBox>(aForm, "remittanceInfoTextBox").Text = "Rechnung 4711";
                Find<ComboBox>(aForm, "purposeCodeComboBox").SelectedItem = "CCRD";
                sPath = Save(aForm);
            }

            // The saved credit transfer uses this namespace, so elements are looked up with it.
            XNamespace ns = "urn:iso:std:iso:20022:tech:xsd:pain.001.002.03";
            XDocument aXml = XDocument.Load(sPath);
            // CtrlSum in the group header sums all transaction amounts. With a single transaction
            // it equals that amount.
            Assert.Equal("1234.56", aXml.Descendants(ns + "GrpHdr").Single().Element(ns + "CtrlSum").Value);
            Assert.Equal("DE89370400440532013000", aXml.Descendants(ns + "DbtrAcct").Single().Value);

            using (SepaPadForm aForm = Open(sPath))
            {
                Assert.Equal("Musterfirma GmbH", Find<TextBox>(aForm, "debtorNameTextBox").Text);
                Assert.Equal("DE89370400440532013000", Find<TextBox>(aForm, "debtorIbanTextBox").Text);
                Assert.Equal("COBADEFFXXX", Find<TextBox>(aForm, "debtorBicTextBox").Text);
                // Only the date part of the picker is compared, since its value may carry a time
                // of day.
                Assert.Equal(new DateTime(2030, 5, 17), Find<DateTimePicker>(aForm, "dateOfExecutionDateTimePicker").Value.Date);
                Assert.Equal("Erika Mustermann", Find<TextBox>(aForm, "creditorNameTextBox").Text);
                Assert.Equal("DE02120300000000202051", Find<TextBox>(aForm, "creditorIbanTextBox").Text);
                Assert.Equal(1234.56m.ToString("N2"), Find<TextBox>(aForm, "amountTextBox").Text);
                Assert.Equal("Rechnung 4711", Find<TextBox>(aForm, "remittanceInfoTextBox").Text);
                Assert.Equal("CCRD", Find<ComboBox>(aForm, "purposeCodeComboBox").Text);
            }
            File.Delete(sPath);
        }

        [Fact]
        public void DirectDebitWithMandateIsSavedAndOpenedAgain()
        {
            string sPath;
            using (SepaPadForm aForm = NewForm())
            {
                ClickNew(aForm, "newDirectDebitPaymentInitiationV2ToolStripMenuItem");
                Find<TextBox>(aForm, "initiatingPartyNameTextBox").Text = "Sportverein e.V.";
                Find<TextBox>(aForm, "creditorNameTextBox").Text = "Sportverein e.V.";
                Find<TextBox>(aForm, "creditorIbanTextBox").Text = "DE89370400440532013000";
                Find<TextBox>(aForm, "paymentInformationCreditorSchemeIdTextBox").Text = "DE98ZZZ09999999999";
                // The sequence type is set through the combo box's Text, while the purpose code is
                // set through SelectedItem. Both must survive the round trip.
                Find<ComboBox>(aForm, "sequenceTypeComboBox").Text = "RCUR";
                Find<DateTimePicker>(aForm, "dateOfExecutionDateTimePicker").Value = new DateTime(2030, 6, 3);
                Find<TextBox>(aForm, "debtorNameTextBox").Text = "Max Mustermann";
                Find<TextBox>(aForm, "debtorIbanTextBox").Text = "DE02120300000000202051";
                // N2 keeps the trailing zero, so the reopened text must also show two decimals.
                Find<TextBox>(aForm, "instructedAmountTextBox").Text = 49.90m.ToString("N2");
                Find<TextBox>(aForm, "mandateIdentificationTextBox").Text = "MANDAT-0815";
                Find<DateTimePicker>(aForm, "mandateDateOfSignatureDateTimePicker").Value = new DateTime(2021, 3, 4);
                Find<ComboBox>(aForm, "purposeCodeComboBox").SelectedItem = "CCRD";
                sPath = Save(aForm);
            }

            using (SepaPadForm aForm = Open(sPath))
            {
                Assert.Equal("Sportverein e.V.", Find<TextBox>(aForm, "creditorNameTextBox").Text);
                Assert.Equal("DE89370400440532013000", Find<TextBox>(aForm, "creditorIbanTextBox").Text);
                Assert.Equal("DE98ZZZ09999999999", Find<TextBox>(aForm, "paymentInformationCreditorSchemeIdTextBox").Text);
                Assert.Equal("RCUR", Find<ComboBox>(aForm, "sequenceTypeComboBox").Text);
                Assert.Equal(new DateTime(2030, 6, 3), Find<DateTimePicker>(aForm, "dateOfExecutionDateTimePicker").Value.Date);
                Assert.Equal("Max Mustermann", Find<TextBox>(aForm, "debtorNameTextBox").Text);
                Assert.Equal("DE02120300000000202051", Find<TextBox>(aForm, "debtorIbanTextBox").Text);
                Assert.Equal(49.90m.ToString("N2"), Find<TextBox>(aForm, "instructedAmountTextBox").Text);
                Assert.Equal("MANDAT-0815", Find<TextBox>(aForm, "mandateIdentificationTextBox").Text);
                Assert.Equal(new DateTime(2021, 3, 4), Find<DateTimePicker>(aForm, "mandateDateOfSignatureDateTimePicker").Value.Date);
                Assert.Equal("CCRD", Find<ComboBox>(aForm, "purposeCodeComboBox").Text);
            }
            File.Delete(sPath);
        }

        [Fact]
        public void WrongIbanIsRefusedAndShownAsError()
        {
            using (SepaPadForm aForm = NewForm())
            {
                ClickNew(aForm, "newCreditTransferPaymentInitiationV3ToolStripMenuItem");
                TextBox aIban = Find<TextBox>(aForm, "creditorIbanTextBox");
                // A valid IBAN is entered first, then one that differs only in the last digit.
                // That change breaks the check digits, so the second value must be refused.
                aIban.Text = "DE02120300000000202051";
                aIban.Text = "DE02120300000000202052";

                // The selected node's Tag is the transaction shown in the panel. It still holds
                // the first IBAN, which shows the invalid one never reached it.
                SepaCreditTransferTransactionInformation aTransaction = (SepaCreditTransferTransactionInformation)Find<TreeView>(aForm, "m_aTreeView").SelectedNode.Tag;
                Assert.Equal("DE02120300000000202051", aTransaction.CreditorAccountIBAN.ToString());
                // The error provider is a private field of SepaPaymentInitiationControl, and the
                // IBAN box's third ancestor is that control.
                ErrorProvider aErrors = (ErrorProvider)typeof(SepaPaymentInitiationControl).GetField("m_aErrorProvider", BindingFlags.Instance | BindingFlags.NonPublic)
                    .GetValue(aIban.Parent.Parent.Parent);
                Assert.Contains("check digits", aErrors.GetError(aIban));
            }
        }

        [Fact]
        public void LastTransactionOfAGroupCannotBeDeleted()
        {
            using (SepaPadForm aForm = NewForm())
            {
                ClickNew(aForm, "newCreditTransferPaymentInitiationV3ToolStripMenuItem");
                TreeView aTree = Find<TreeView>(aForm, "m_aTreeView");
                ToolStripMenuItem aDelete = (ToolStripMenuItem)typeof(SepaPadForm).GetField("m_aDeleteContextMenuItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(aForm);

                // A new document has one group with a single transaction, so Delete must be
                // disabled on it.
                RightClick(aForm, aTree.Nodes[0].Nodes[0].Nodes[0]);
                Assert.False(aDelete.Enabled);

                // Right-clicking the group and then running the New context handler with a null
                // sender adds a second transaction. The first one can then be deleted.
                RightClick(aForm, aTree.Nodes[0].Nodes[0]);
                Private(aForm, "NewContextMenuItem_Click", null, EventArgs.Empty);
                RightClick(aForm, aTree.Nodes[0].Nodes[0].Nodes[0]);
                Assert.True(aDelete.Enabled);
            }
        }
    }
}
