// Joue la page web qui accueille le plug-in : ce que son script appelle et ce que l'acheteur clique, une ligne de l'entrée standard chacun.
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;

namespace BRIVAVIO
{
    public class Programme
    {
        public static void Main(string[] args)
        {
            // The first command-line argument is passed to Start as the plug-in's initParams. For
            // example, "page=PageChoixCouleur" gives a SelectionCouleur root. With no argument,
            // null is passed and the root is the cart Page.
            new App().Start(args.Length > 0 ? args[0] : null);
            // RootVisual is read once, after Start has set it. The cast to FrameworkElement lets
            // FindName look up controls by their XAML name.
            FrameworkElement oRacine = (FrameworkElement)Application.Current.RootVisual;
            string sLigne;

            // One command per input line, until end of input makes ReadLine return null.
            while ((sLigne = Console.ReadLine()) != null)
            {
                try
                {
                    // Fields are split on ';', so no field can contain a semicolon. A missing
                    // field throws IndexOutOfRangeException, which the catch below reports.
                    Executer(oRacine, sLigne.Split(';'));
                }
                catch (Exception ex)
                {
                    // Any exception is reported and the loop goes on. This includes a handler's
                    // exception that Application.Run rethrows because it was not marked Handled.
                    Console.WriteLine("Erreur de script : " + ex.Message);
                }
                // The state is printed after every command, including one that failed.
                Afficher(oRacine);
            }
        }

        private static void Executer(FrameworkElement oRacine, string[] tChamps)
        {
            // "AjoutProduit;reference;label;price;colour" calls the registered scriptable object
            // through dynamic binding, as the page's script would.
            if (tChamps[0] == "AjoutProduit")
            {
                ((dynamic)HtmlPage.ScriptableObjects["SilverlightPanier"]).AjoutProduit(tChamps[1], tChamps[2], tChamps[3], tChamps[4]);
            }
            else if (tChamps[0] == "Selection")
            {
                DataGrid oPanier = (DataGrid)oRacine.FindName("Panier");
                // "Selection;n" is 1-based: "Selection;2" adds the second row. Earlier selections
                // stay selected, since nothing is cleared.
                oPanier.SelectedItems.Add(oPanier.ItemsSource.Cast<object>().ElementAt(Convert.ToInt32(tChamps[1]) - 1));
            }
            else if (tChamps[0].StartsWith("Slider"))
            {
                ((Slider)oRacine.FindName(tChamps[0])).Value = Convert.ToDouble(tChamps[1], CultureInfo.InvariantCulture);
            }
            else
            {
                // Any other command is a button's exact text, such as "Valider". If no button
                // matches, TrouverBouton gives null and the call throws.
                TrouverBouton(oRacine, tChamps[0]).OnClick();
            }
        }

        private static void Afficher(FrameworkElement oRacine)
        {
            // The colour page has no grid, so its three channel values are printed instead.
            if (oRacine is SelectionCouleur)
            {
                dynamic oCouleur = HtmlPage.ScriptableObjects["SilverlightSelectionCouleur"];
                Console.WriteLine(oCouleur.GetCouleurRouge() + " " + oCouleur.GetCouleurVert() + " " + oCouleur.GetCouleurBleu());
                return;
            }
            Console.WriteLine("Référence | Libellé | Prix unitaire | Quantité | Couleur");
            // A grid with no ItemsSource prints only the header.
            foreach (CProduit oProduit in ((DataGrid)oRacine.FindName("Panier")).ItemsSource ?? new CProduit[0])
            {
                System.Windows.Media.Color oTeinte = oProduit.Couleur.Color;
                // The colour is printed as #RRGGBB with alpha dropped. For example, R 0x11, G
                // 0x22, B 0x33 gives #112233.
                Console.WriteLine(string.Join(" | ", oProduit.Reference, oProduit.Libelle, oProduit.PrixUnitaire, oProduit.Quantite, $"#{oTeinte.R:X2}{oTeinte.G:X2}{oTeinte.B:X2}"));
            }
        }

        // Le bouton de ce texte, cherché dans l'arbre que le XAML a construit.
        public static Button TrouverBouton(UIElement oElement, string sTexte)
        {
            // Depth-first: the element itself is checked before its children.
            if (oElement is Button && (string)((Button)oElement).Content == sTexte)
            {
                return (Button)oElement;
            }
            // Only a Panel's children and a UserControl's Content are searched. Any other element
            // yields a single null, which is filtered out, so it is a leaf.
            UIElement[] tEnfants = oElement is Panel ? ((Panel)oElement).Children.ToArray() : new[] { (oElement as UserControl)?.Content };
            // Children are searched in order and the first match is returned. The result is null
            // when nothing matches.
            return tEnfants.Where(o => o != null).Select(o => TrouverBouton(o, sTexte)).FirstOrDefault(o => o != null);
        }
    }
}
