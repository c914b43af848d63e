using System.Diagnostics;
using System.Reflection;

namespace PokemonPartyCapture
{
    /// <summary>
    ///     HelpWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class HelpWindow
    {
        public HelpWindow()
        {
            InitializeComponent();

            // The same file version that the update check compares.
            textBlockVersion.Text = Properties.Resources.StringVersion + " " + FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;
        }
    }
}
