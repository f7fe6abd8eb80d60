/*
 * Drives the cart Page through its script method AjoutProduit and its buttons, then checks the
 * grid rows and what reaches the page's script. xUnit builds a new PageTests instance for each
 * test. Each field initializer therefore restarts App with no init params, gives a fresh Page and
 * a fresh output capture, and the Page is read from the registry after Start.
 */
using System.Linq;
using System.Windows.Browser;
using System.Windows.Controls;
using Xunit;

namespace BRIVAVIO.Tests
{
    public class PageTests
    {
        private readonly System.IO.StringWriter m_oScript = AppTests.Demarrer(null);
        private readonly Page m_oPage = (Page)HtmlPage.ScriptableObjects["SilverlightPanier"];

        private DataGrid Grille
        {
            get { return (DataGrid)m_oPage.FindName("Panier"); }
        }

        private CProduit[] Lignes()
        {
            return Grille.ItemsSource.Cast<CProduit>().ToArray();
        }

        [Fact]
        public void AjoutProduitRegroupeParReferenceEtCouleur()
        {
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "1122867");
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "1122867");
            // The first two calls share reference and colour, so they merge into one row of
            // quantity 2. The third colour, 255, opens a second row.
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "255");

            Assert.Equal(new[] { 2, 1 }, Lignes().Select(o => o.Quantite));
            System.Windows.Media.Color oTeinte = Lignes()[0].Couleur.Color;
            // 1122867 is 0x112233, giving R 0x11, G 0x22, B 0x33, with alpha set to 255 (opaque).
            Assert.Equal(new byte[] { 255, 0x11, 0x22, 0x33 }, new[] { oTeinte.A, oTeinte.R, oTeinte.G, oTeinte.B });
        }

        [Fact]
        public void SupprimerRetireLaLigneSelectionnee()
        {
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "16711680");
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "255");
            // Selects the 255 row. After Supprimer, only the 16711680 (0xFF0000) row should
            // remain.
            Grille.SelectedItems.Add(Lignes()[1]);

            Programme.TrouverBouton(m_oPage, "Supprimer").OnClick();

            Assert.Equal(16711680u, Lignes().Single().ValeurCouleur);
        }

        [Fact]
        public void SupprimerToutVideLaGrille()
        {
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "255");

            Programme.TrouverBouton(m_oPage, "Supprimer tout").OnClick();

            Assert.Empty(Lignes());
        }

        [Fact]
        public void ValiderTransmetLeTotal()
        {
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "255");
            m_oPage.AjoutProduit("V01", "Verre", "12.5", "255");
            m_oPage.AjoutProduit("C02", "Carafe", "30", "255");

            Programme.TrouverBouton(m_oPage, "Valider").OnClick();

            // The total is 2 × 12.5 + 30 = 55. It reaches the script through HtmlWindow.Invoke,
            // which writes it as "Validation(55)".
            Assert.Equal("Validation(55)", m_oScript.ToString().Trim());
        }

        [Fact]
        public void AbandonnerAppelleAbandon()
        {
            Programme.TrouverBouton(m_oPage, "Abandonner").OnClick();

            // A call with no arguments is written as the name followed by empty parentheses.
            Assert.Equal("Abandon()", m_oScript.ToString().Trim());
        }
    }
}
