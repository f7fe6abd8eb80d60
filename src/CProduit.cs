/*
 * Describes one basket line: reference, label, unit price as text, quantity, and a color. The
 * color is kept both as a packed RGB number and as a brush for display. Two products count as the
 * same when their reference and packed color are equal, which the basket relies on to merge or
 * remove lines.
 */
using System;
using System.Windows.Media;

namespace BRIVAVIO
{
    public class CProduit
    {
        private string m_sPU;
        private string m_sReference;
        private string m_sLibelle;
        private int m_nQuantite;
        private SolidColorBrush m_oCouleur;
        private uint m_nCouleurValeur;


        public string PrixUnitaire
        {
            get { return m_sPU; }
            set { m_sPU = value; }
        }
        public string Reference
        {
            get { return m_sReference; }
            set { m_sReference = value; }
        }
        public string Libelle
        {
            get { return m_sLibelle; }
            set { m_sLibelle = value; }
        }
        public int Quantite
        {
            get { return m_nQuantite; }
            set { m_nQuantite = value; }
        }
        public SolidColorBrush Couleur
        {
            get { return m_oCouleur; }
            set { m_oCouleur = value; }
        }

        public uint ValeurCouleur
        {
            get { return m_nCouleurValeur; }
            set { m_nCouleurValeur = value; }
        }

        public CProduit(string sReference, string sLibelle, string sPU, uint nCouleur)
        {
            this.PrixUnitaire = sPU;
            this.Reference = sReference;
            this.Libelle = sLibelle;
            this.m_nCouleurValeur = nCouleur;
            // Unpacks 0xRRGGBB: for 0x336699, red is 0x33, green 0x66 and blue 0x99. The masks
            // keep each value within a byte, and any bits above the low 24 are dropped.
            byte nRouge = Convert.ToByte((nCouleur & (0x00FF << 16)) >> 16);
            byte nVert = Convert.ToByte((nCouleur & (0x00FF << 8)) >> 8);
            byte nBleu = Convert.ToByte((nCouleur & 0x00FF));
            // Alpha is fixed at 255, so the brush is always opaque.
            this.Couleur = new SolidColorBrush(Color.FromArgb(255,nRouge,nVert,nBleu));
        }

        public static bool operator == (CProduit prod1, CProduit prod2)
        {
            // Quantity, label and price play no part in the comparison.
            if ((prod1.Reference.Equals(prod2.Reference)) && (prod1.m_nCouleurValeur == prod2.m_nCouleurValeur))
                return true;
            else
                return false;
        }
        public static bool operator != (CProduit prod1, CProduit prod2)
        {
            if ((prod1.Reference.Equals(prod2.Reference)) && (prod1.m_nCouleurValeur == prod2.m_nCouleurValeur))
                return false;
            else
                return true;
        }

        public override bool Equals(object o)
        {
            // The argument is cast directly, and Equals applies the same reference-and-color test
            // as ==.
            CProduit prod1 = (CProduit)o;
            if ((prod1.Reference.Equals(this.Reference)) && (prod1.m_nCouleurValeur == this.m_nCouleurValeur))
                return true;
            else
                return false;
        }        
    }
}
