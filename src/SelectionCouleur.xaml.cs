/*
 * Lets the user mix a color with three sliders and fills the Verre shape with it. The hosting page
 * can read the chosen red, green and blue components through the object registered as
 * SilverlightSelectionCouleur.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;

using System.Windows.Browser;

namespace BRIVAVIO
{
    [ScriptableType()]
    public partial class SelectionCouleur : UserControl
    {
        private Color m_CurrentColor;

        public SelectionCouleur()
        {
            InitializeComponent();
            HtmlPage.RegisterScriptableObject("SilverlightSelectionCouleur", this);
            // Initialiser à blanc (255, 255, 255)
            this.SliderBlue.Value = 255.0d;
            this.SliderRed.Value = 255.0d;
            this.SliderGreen.Value = 255.0d;
        }

        private void Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Convert.ToByte rounds each slider value to the nearest whole number and needs it
            // within 0–255. Alpha stays 255.
            m_CurrentColor = Color.FromArgb(255, Convert.ToByte(SliderRed.Value), Convert.ToByte(SliderGreen.Value), Convert.ToByte(SliderBlue.Value));
            Verre.Fill = new SolidColorBrush(m_CurrentColor);
        }

        [ScriptableMember()]
        public int GetCouleurRouge()
        {
            // Each getter returns a byte component, so the value is always in 0–255.
            return m_CurrentColor.R;
        }

        [ScriptableMember()]
        public int GetCouleurVert()
        {
            return m_CurrentColor.G;
        }

        [ScriptableMember()]
        public int GetCouleurBleu()
        {
            return m_CurrentColor.B;
        }
    }
}
