/*
 * Shows the basket in a list control and links it to the hosting web page. Page script adds
 * products through the registered scriptable object. The buttons empty the basket, remove the
 * selected lines, or call the page's Validation and Abandon functions. After every change the list
 * is given a new copy of the basket's contents.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using System.Windows.Browser;

namespace BRIVAVIO
{
    [ScriptableType()]
    public partial class Page : UserControl
    {
        CPanier m_oPanier = new CPanier();

        public Page()
        {
            InitializeComponent();
            // Exposes AjoutProduit to JavaScript under the name SilverlightPanier.
            HtmlPage.RegisterScriptableObject("SilverlightPanier", this);
            this.Panier.DataContext = m_oPanier.GetData();
        }

        private void SupprimerTout_Click(object sender, RoutedEventArgs e)
        {
            m_oPanier.SupprimerTout();
            this.Panier.ItemsSource= m_oPanier.GetData();
        }

        private void Valider_Click(object sender, RoutedEventArgs e)
        {
            double dPrix = m_oPanier.GetTotal();
            HtmlPage.Window.Invoke("Validation", dPrix);            
        }

        private void Abandonner_Click(object sender, RoutedEventArgs e)
        {
            HtmlPage.Window.Invoke("Abandon");   
        }

        private void Supprimer_Click(object sender, RoutedEventArgs e)
        {
            foreach (CProduit objet in this.Panier.SelectedItems)
            {
                    m_oPanier.Supprimer(objet);
            }
             this.Panier.ItemsSource = m_oPanier.GetData();
        }

        [ScriptableMember()]
        public void AjoutProduit(string sReference, string sLibelle, string sPU, string sCouleur)
        {
            // The color comes as decimal text, e.g. "16711680" is 0xFF0000, pure red.
            m_oPanier.SilverlightAjoutProduit(sReference, sLibelle, sPU, Convert.ToUInt32(sCouleur));
            this.Panier.ItemsSource = m_oPanier.GetData();
        }
    }
}
