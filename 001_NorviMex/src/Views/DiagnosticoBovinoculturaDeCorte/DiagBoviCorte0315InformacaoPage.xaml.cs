/*
 * Connects the named Picker and Entry controls of this page to fields of a nested
 * DiagnosticoBovinoculturaCorte object on the page's BindingContext, so the form reads and writes
 * that object directly. All bindings are two-way and are built in code after the XAML loads; the
 * page sets no BindingContext itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Prism.Mvvm;
using NorviMex.ViewModels;

namespace NorviMex.Views.DiagnosticoBovinoculturaDeCorte
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DiagBoviCorte0315InformacaoPage : ContentPage
    {
        /// <summary>
        /// Paths resolve against whatever BindingContext the page receives; until that context and
        /// its DiagnosticoBovinoculturaCorte property are non-null, the controls simply show
        /// nothing.
        /// </summary>
        public DiagBoviCorte0315InformacaoPage()
        {
            // Must run first: it loads the XAML and assigns the named control fields, which are
            // null before it, so any SetBinding call above it would throw.
            InitializeComponent();
            // Pickers bind SelectedItem, so a stored value shows as selected only if it equals one
            // of the picker's items.
            selecaogeneticadenovilhasstr.SetBinding(Picker.SelectedItemProperty, new Binding("DiagnosticoBovinoculturaCorte.selecaogeneticadenovilhasstr", BindingMode.TwoWay));
            ultilizacruzamentoindustrialstr.SetBinding(Picker.SelectedItemProperty, new Binding("DiagnosticoBovinoculturaCorte.ultilizacruzamentoindustrialstr", BindingMode.TwoWay));
            desmama.SetBinding(Picker.SelectedItemProperty, new Binding("DiagnosticoBovinoculturaCorte.desmama", BindingMode.TwoWay));
            // Entries bind Text, so values pass through as text; edits write back on each change
            // because the mode is TwoWay.
            idadedesmama.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.idadedesmama", BindingMode.TwoWay));
            pesodesmamamacho.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesodesmamamacho", BindingMode.TwoWay));
            pesodesmamafemea.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesodesmamafemea", BindingMode.TwoWay));
            // The recria picker is followed by its male and female entry, exit and day fields.
            recria.SetBinding(Picker.SelectedItemProperty, new Binding("DiagnosticoBovinoculturaCorte.recria", BindingMode.TwoWay));
            pesorecrianachoentrada.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesorecrianachoentrada", BindingMode.TwoWay));
            pesorecriamachosaida.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesorecriamachosaida", BindingMode.TwoWay));
            diaspermanenciapropriedademacho.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.diaspermanenciapropriedademacho", BindingMode.TwoWay));
            pesorecriafemeaentrada.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesorecriafemeaentrada", BindingMode.TwoWay));
            pesorecriafemeasaida.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesorecriafemeasaida", BindingMode.TwoWay));
            diaspermanenciapropriedadefemea.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.diaspermanenciapropriedadefemea", BindingMode.TwoWay));
            // The engorda picker is followed by its male and female weight and time fields,
            // through to the last binding.
            engorda.SetBinding(Picker.SelectedItemProperty, new Binding("DiagnosticoBovinoculturaCorte.engorda", BindingMode.TwoWay));
            pesoabatemachoentrada.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesoabatemachoentrada", BindingMode.TwoWay));
            pesoabatemacho.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesoabatemacho", BindingMode.TwoWay));
            tempomachoabateentradasaida.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.tempomachoabateentradasaida", BindingMode.TwoWay));
            pesoabatefemeaentrada.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesoabatefemeaentrada", BindingMode.TwoWay));
            pesoabatefemea.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.pesoabatefemea", BindingMode.TwoWay));
            tempofemeaabateentradasaida.SetBinding(Entry.TextProperty, new Binding("DiagnosticoBovinoculturaCorte.tempofemeaabateentradasaida", BindingMode.TwoWay));
        }
    }
}
