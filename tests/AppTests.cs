/*
 * Starts App as the plug-in would and checks three things: which root page an initParams value
 * selects, that a colour slider reaches both the script getters and the glass brush, and that a
 * failing click handler is reported to the page's script. Demarrer redirects standard output into
 * a StringWriter before Start, so a test can read every line the stub HTML bridge writes. Because
 * that writer replaces Console.Out, each test sees only its own output.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Xunit;

// Application.Current, HtmlPage et la sortie standard sont partagés.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIVAVIO.Tests
{
    public class AppTests
    {
        // Démarre App comme le plug-in ; rend ce que reçoit le script de la page.
        public static StringWriter Demarrer(string sInitParams)
        {
            StringWriter oScript = new StringWriter();
            Console.SetOut(oScript);
            // Fixes the culture before App starts, so any culture-dependent parsing or formatting
            // inside App gives the same result on every machine.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            new App().Start(sInitParams);
            return oScript;
        }

        [Fact]
        public void SansInitParamsAfficheLePanier()
        {
            Demarrer(null);

            Assert.IsType<Page>(Application.Current.RootVisual);
            Assert.Same(Application.Current.RootVisual, HtmlPage.ScriptableObjects["SilverlightPanier"]);
        }

        [Fact]
        public void PageChoixCouleurAfficheLaSelectionCouleur()
        {
            Demarrer("page=PageChoixCouleur");

            Assert.IsType<SelectionCouleur>(Application.Current.RootVisual);
            Assert.Same(Application.Current.RootVisual, HtmlPage.ScriptableObjects["SilverlightSelectionCouleur"]);
        }

        [Fact]
        public void LesCurseursColorentLeVerre()
        {
            Demarrer("page=PageChoixCouleur");
            SelectionCouleur oPage = (SelectionCouleur)HtmlPage.ScriptableObjects["SilverlightSelectionCouleur"];
            Ellipse oVerre = (Ellipse)oPage.FindName("Verre");
            // The glass starts white: 255 from each of the three getters and in each brush
            // channel.
            Assert.Equal(new[] { 255, 255, 255, 255, 255, 255 }, Couleurs(oPage, oVerre));

            ((Slider)oPage.FindName("SliderGreen")).Value = 128.0d;

            // Moving only SliderGreen to 128 changes just the green value, in both the getter and
            // the brush.
            Assert.Equal(new[] { 255, 128, 255, 255, 128, 255 }, Couleurs(oPage, oVerre));
        }

        // Ce que lit le script de la page, puis la couleur du verre.
        private static int[] Couleurs(SelectionCouleur oPage, Ellipse oVerre)
        {
            Color oTeinte = ((SolidColorBrush)oVerre.Fill).Color;
            return new int[] { oPage.GetCouleurRouge(), oPage.GetCouleurVert(), oPage.GetCouleurBleu(), oTeinte.R, oTeinte.G, oTeinte.B };
        }

        [Fact]
        public void UneErreurDeGestionnaireEstSignaleeALaPage()
        {
            StringWriter oScript = Demarrer(null);
            Page oPage = (Page)HtmlPage.ScriptableObjects["SilverlightPanier"];
            // The price "abc" cannot be parsed. The failure only appears once Valider handles the
            // cart.
            oPage.AjoutProduit("X1", "Carafe", "abc", "65280");

            Programme.TrouverBouton(oPage, "Valider").OnClick();
            // This second click runs only if the first handler's exception was marked Handled.
            // Otherwise Application.Run would have rethrown it and ended the test.
            Programme.TrouverBouton(oPage, "Supprimer tout").OnClick();

            // The output begins with the error script itself, so nothing else, such as a
            // Validation call, was written before it.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight 2 Application The input string 'abc'", oScript.ToString());
            Assert.Empty(((DataGrid)oPage.FindName("Panier")).ItemsSource.Cast<object>());
        }
    }
}
