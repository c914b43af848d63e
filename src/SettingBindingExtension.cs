/*
 * A binding usable as a XAML markup extension whose source is the default settings object, with
 * two-way mode so that edits are written back.
 */
namespace PokemonPartyCapture
{
    public class SettingBindingExtension : System.Windows.Data.Binding
    {
        public SettingBindingExtension() : base()
        {
            this.Initialize();
        }
        public SettingBindingExtension(string path) : base(path)
        {
            this.Initialize();
        }
        void Initialize()
        {
            this.Source = Properties.Settings.Default;
            this.Mode = System.Windows.Data.BindingMode.TwoWay;
        }
    }
}
