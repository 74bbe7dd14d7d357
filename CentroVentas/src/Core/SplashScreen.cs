using System.Drawing;
using System.Windows.Forms;
using CentroVentas.Properties;

namespace CentroVentas.Core
{
    /// <summary>
    /// Borderless window with the splash image. FrmPrincipal runs it on its own thread while the
    /// main window is built.
    /// </summary>
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // SplashScreen
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = Resources.SplashScreener1;
            BackgroundImageLayout = ImageLayout.Stretch;
            ClientSize = new Size(500, 300);
            FormBorderStyle = FormBorderStyle.None;
            Name = "SplashScreen";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "SplashScreen";
            ResumeLayout(false);
        }
    }
}
