using System;

namespace AbacusSchnittstelle
{
    /// <summary>
    /// The debtor accounts of the Abacus interface per first letter of the surname (central storage "KontenRahmenAbacus").
    /// </summary>
    [Serializable]
    public class CKontenRahmen
    {
        public int A_Debitoren { get; set; }
        public int B_Debitoren { get; set; }
        public int C_Debitoren { get; set; }
        public int D_Debitoren { get; set; }
        public int E_Debitoren { get; set; }
        public int F_Debitoren { get; set; }
        public int G_Debitoren { get; set; }
        public int H_Debitoren { get; set; }
        public int I_Debitoren { get; set; }
        public int J_Debitoren { get; set; }
        public int K_Debitoren { get; set; }
        public int L_Debitoren { get; set; }
        public int M_Debitoren { get; set; }
        public int N_Debitoren { get; set; }
        public int O_Debitoren { get; set; }
        public int P_Debitoren { get; set; }
        public int Q_Debitoren { get; set; }
        public int R_Debitoren { get; set; }
        public int S_Debitoren { get; set; }
        public int T_Debitoren { get; set; }
        public int U_Debitoren { get; set; }
        public int V_Debitoren { get; set; }
        public int W_Debitoren { get; set; }
        public int X_Debitoren { get; set; }
        public int Y_Debitoren { get; set; }
        public int Z_Debitoren { get; set; }

        /// <summary>
        /// Surnames that begin with anything but a to z.
        /// </summary>
        public int Sonderzeichen_Debitoren { get; set; }
    }

    /// <summary>
    /// The settings of the Abacus interface (central storage "AbacusProperties").
    /// </summary>
    [Serializable]
    public class PropertiesForAbacus
    {
    }
}
