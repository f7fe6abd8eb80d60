using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Browser;
using Xunit;

// Application.Current, HtmlPage and the standard output are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIVAVIO.Tests
{
    public class AppTests
    {
        // Starts App as the plug-in does; returns what the page's script receives.
        public static StringWriter Demarrer(string sInitParams)
        {
            StringWriter oScript = new StringWriter();
            Console.SetOut(oScript);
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
    }
}
