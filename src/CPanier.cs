/*
 * Holds the basket's products in a list and merges repeated additions into one line with a growing
 * quantity. It hands out fresh observable copies of that list for display. Removal and totals work
 * on the same list, matching entries through the product equality operator, which compares
 * reference and color value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace BRIVAVIO
{
    public class CPanier
    {
        public List<CProduit> m_listProduit = new List<CProduit>();
        
        public CPanier()
        {
        }

        public void SilverlightAjoutProduit(string sReference, string sLibelle, string sPU, uint nCouleur)
        {
            CProduit oNouveau = new CProduit(sReference, sLibelle, sPU, nCouleur);
            bool bTrouve = false;

            foreach (CProduit prod in this.m_listProduit)
            {
                // The overloaded == matches on reference and color, so adding "A12" in color
                // 0xFF0000 twice leaves one entry with Quantite 2, while the same reference in
                // another color makes a new line.
                if (prod == oNouveau)
                {
                    prod.Quantite += 1;
                    bTrouve = true;
                    break;
                }
            }

            if (!bTrouve)
            {
                oNouveau.Quantite = 1;
                this.m_listProduit.Add(oNouveau);
            }
        }

        public ObservableCollection<CProduit> GetData()
        {
            // A new collection is built on each call, so later list changes don't reach a copy
            // handed out earlier.
            ObservableCollection<CProduit> oPanier = new ObservableCollection<CProduit>();
            
            foreach (CProduit prod in this.m_listProduit)
            {
                oPanier.Add(prod);
            }
            return oPanier;
        }

        public void SupprimerTout()
        {
            this.m_listProduit.RemoveRange(0, this.m_listProduit.Count);
        }

        public void Supprimer(CProduit oProduit)
        {
            foreach (CProduit prod in this.m_listProduit)
            {
                if (prod == oProduit)
                {
                    // The break right after Remove matters, since continuing to enumerate a List
                    // after changing it throws.
                    this.m_listProduit.Remove(prod);
                    break;
                }
            }
        }

        public double GetTotal()
        {
            double dTotal=0.0d;
            
            foreach (CProduit prod in this.m_listProduit)
            {
                // The price string is parsed with the current culture, e.g. a quantity of 3 at
                // "2.5" adds 7.5 where the dot is the decimal separator.
                dTotal = dTotal + (prod.Quantite * Convert.ToDouble(prod.PrixUnitaire));
            }
            return dTotal;
        }
    }
}
