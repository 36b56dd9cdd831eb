/*
 * Boots the Forms app on Prism. The constructor loads the XAML resources, creates the repository
 * tables on the database shared through App.DataBase, and then hands over to Prism, which
 * registers the pages below and opens the first one. The database is a lazily opened static, so
 * every view model and any code running without a page reach the same file. RegisterTypes pairs
 * each view with its view model and gives it a navigation key equal to the view class name. Those
 * keys are the strings passed to NavigateAsync, as in "/MainPage" below.
 */
using GARSAREL.Framework.XamarinSqLite.Repository;
using NorviMex.Core.Repository;
using NorviMex.Helpers;
using NorviMex.Helpers.BD;
using Prism;
using Prism.Ioc;
using Xamarin.Forms;

namespace NorviMex
{
    public partial class App : PrismApplication
    {
        /// <summary>
        /// Static, so one helper serves the whole process. It stays null until DataBase is first
        /// read, and that first read opens it; every later read returns the same instance.
        /// </summary>
        private static IDatabaseHelper _dataBase;

        /// <summary>
        /// The app's database (Database.db3 in the Personal folder), opened on first use, also by the
        /// push service when no page is up.
        /// </summary>
        public static IDatabaseHelper DataBase => _dataBase ?? (_dataBase = new DatabaseHelper().Personal());

        /// <summary>
        /// Order matters here: the tables are created before Prism starts. Otherwise a view model
        /// built during Initialize, whose base class wraps App.DataBase, could query a table that
        /// does not exist yet.
        /// </summary>
        public App()
        {
            // Loads the resources declared in App.xaml before any page exists, so pages created by
            // the first navigation can use them.
            InitializeComponent();
            // Every repository makes its table on creation.
            new RepositoryWrapper(DataBase).Iniciar();
            // Prism's start-up builds the container, calls RegisterTypes and then OnInitialized,
            // so every navigation key below is registered before the first NavigateAsync runs.
            Initialize();
        }

        /// <summary>
        /// Declared async void because Prism's override returns void. It runs once, after all
        /// registrations, and only chooses the first page.
        /// </summary>
        protected override async void OnInitialized()
        {
            // The leading slash makes the navigation absolute, so the chosen page becomes the root
            // and leaves no back entry. When Pessoa.IsExiste() is true the login is skipped and
            // MainPage opens directly; otherwise LoginPage is the root.
            await NavigationService.NavigateAsync(Pessoa.IsExiste() ? "/MainPage" : "/LoginPage");
        }

        /// <summary>
        /// Each call below binds a view to its view model through Prism's ViewModelLocator and
        /// registers a key. With no name given, the key is typeof(TView).Name, so the view's
        /// namespace never appears in navigation strings. The container builds each view model and
        /// fills constructor parameters such as INavigationService and IPageDialogService.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Registered without a view model so that a navigation URI can wrap a page in a
            // navigation bar, as in "NavigationPage/MainPage".
            containerRegistry.RegisterForNavigation<NavigationPage>();
            // The header view model opens the movement page on the next line with the literal
            // "AcompBoviCorte0302MovimentacaoPage". Renaming that view class therefore changes its
            // key, and that navigation no longer resolves.
            containerRegistry.RegisterForNavigation<Views.AcompBoviCorte0301CabecalhoPage, ViewModels.AcompBoviCorte0301CabecalhoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.AcompanhamentoBovinoculturaDeCorte.AcompBoviCorte0302MovimentacaoPage, ViewModels.AcompBoviCorte0302MovimentacaoPageViewModel>();
            // The three student-registration screens, whose views sit in Views.Aluno while their
            // view models stay in the flat ViewModels namespace. The generic arguments make the
            // pairing explicit, so the namespaces need not match.
            containerRegistry.RegisterForNavigation<Views.Aluno.CadastroAluno01InformacoesGeraisPage, ViewModels.CadastroAluno01InformacoesGeraisPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Aluno.CadastroAluno02EnderecoPage, ViewModels.CadastroAluno02EnderecoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Aluno.CadastroAluno03MinisteriodoTrabalhoPage, ViewModels.CadastroAluno03MinisteriodoTrabalhoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.ConfiguracaoPage, ViewModels.ConfiguracaoPageViewModel>();
            // The agroindustry diagnostic screens, 01 to 07. Their keys are the bare class names,
            // for example "DiagAgroIndustria01PerfilPage", regardless of the
            // DiagnosticoAgroindustria sub-namespace.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoAgroindustria.DiagAgroIndustria01PerfilPage, ViewModels.DiagAgroIndustria01PerfilPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoAgroindustria.DiagAgroIndustria02AgroPage, ViewModels.DiagAgroIndustria02AgroPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoAgroindustria.DiagAgroIndustria03AdministracaoPage, ViewModels.DiagAgroIndustria03AdministracaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoAgroindustria.DiagAgroIndustria04ComercializacaoPage, ViewModels.DiagAgroIndustria04ComercializacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoAgroindustria.DiagAgroIndustria05CreditoRuralPage, ViewModels.DiagAgroIndustria05CreditoRuralPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoAgroindustria.DiagAgroIndustria06AInformacaoProducaoPage, ViewModels.DiagAgroIndustria06AInformacaoProducaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoAgroindustria.DiagAgroIndustria07ObservacaoPage, ViewModels.DiagAgroIndustria07ObservacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoApicultura.DiagApicultura01Page, ViewModels.DiagApicultura01PageViewModel>();
            // This key is "DiagApicultura02Localizacao", without the Page suffix its neighbours
            // have, because the key is the class name exactly as written. A navigation string for
            // this screen must leave the suffix off.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoApicultura.DiagApicultura02Localizacao, ViewModels.DiagApicultura02LocalizacaoViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoApicultura.DiagApicultura03ComercializacaoPage, ViewModels.DiagApicultura03ComercializacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoApicultura.DiagApicultura04ManejoPage, ViewModels.DiagApicultura04ManejoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoApicultura.DiagApicultura05OutrosPage, ViewModels.DiagApicultura05OutrosPageViewModel>();
            // The poultry screens, 01 to 07, registered one per line. The swine screens further
            // down come from a sibling namespace and follow the same numbering.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusAvicultura.DiagAvicultura01Page, ViewModels.DiagAvicultura01PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusAvicultura.DiagAvicultura02Page, ViewModels.DiagAvicultura02PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusAvicultura.DiagAvicultura03Page, ViewModels.DiagAvicultura03PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusAvicultura.DiagAvicultura04Page, ViewModels.DiagAvicultura04PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusAvicultura.DiagAvicultura05Page, ViewModels.DiagAvicultura05PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusAvicultura.DiagAvicultura06Page, ViewModels.DiagAvicultura06PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusAvicultura.DiagAvicultura07Page, ViewModels.DiagAvicultura07PageViewModel>();
            // The beef cattle diagnostic screens. A list page and its _CadastrarPopupPage
            // companion share a number prefix, such as 0317, but are separate view classes and so
            // separate keys, each needing its own registration.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0308AtividadesPage, ViewModels.DiagBoviCorte0308AtividadesPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0310PraticasPage, ViewModels.DiagBoviCorte0310PraticasPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0311AlimentacaoVolumosaPage, ViewModels.DiagBoviCorte0311AlimentacaoVolumosaPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0312ManejoNutricionalPage, ViewModels.DiagBoviCorte0312ManejoNutricionalPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0313CuidadosPage, ViewModels.DiagBoviCorte0313CuidadosPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0314ManejoProdutivoPage, ViewModels.DiagBoviCorte0314ManejoProdutivoPageViewModel>();
            // Popup-named pages go through the same RegisterForNavigation call as full pages, so
            // they are reached by name with NavigateAsync like any other key.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0315InformacaoCategoriaPopupPage, ViewModels.DiagBoviCorte0315InformacaoCategoriaPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0315InformacaoPage, ViewModels.DiagBoviCorte0315InformacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0316EconomiaPage, ViewModels.DiagBoviCorte0316EconomiaPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0317CaracterizacaoPage, ViewModels.DiagBoviCorte0317CaracterizacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0317Caracterizacao_CadastrarPopupPage, ViewModels.DiagBoviCorte0317Caracterizacao_CadastrarPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0318BenfeitoriasPage, ViewModels.DiagBoviCorte0318BenfeitoriasPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0318Benfeitorias_CadastrarPopupPage, ViewModels.DiagBoviCorte0318Benfeitorias_CadastrarPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0319MaquinasPage, ViewModels.DiagBoviCorte0319MaquinasPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0319Maquinas_CadastrarPopupPage, ViewModels.DiagBoviCorte0319Maquinas_CadastrarPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0320SucessaoFamiliarPage, ViewModels.DiagBoviCorte0320SucessaoFamiliarPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoBovinoculturaDeCorte.DiagBoviCorte0321SonhoPage, ViewModels.DiagBoviCorte0321SonhoPageViewModel>();
            // DiagFlorestaPlantada02InformacoesPage and DiagFlorestaPlantada02Page share a number,
            // but they are distinct classes and therefore distinct keys.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoFlorestas.DiagFlorestaPlantada01Page, ViewModels.DiagFlorestaPlantada01PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoFlorestas.DiagFlorestaPlantada02InformacoesPage, ViewModels.DiagFlorestaPlantada02InformacoesPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoFlorestas.DiagFlorestaPlantada02Page, ViewModels.DiagFlorestaPlantada02PageViewModel>();
            // Horticulture keys such as "DiagHorticultura030201ProducaoMediaPage" are long. They
            // are matched as exact strings when a navigation runs, not when the code compiles.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura0301AtividadesPage, ViewModels.DiagHorticultura0301AtividadesPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura030200ProducaoPage, ViewModels.DiagHorticultura030200ProducaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura030201ProducaoMediaPage, ViewModels.DiagHorticultura030201ProducaoMediaPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura030201ProducaoMedia_CadastrarPopupPage, ViewModels.DiagHorticultura030201ProducaoMedia_CadastrarPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura030202QuantoEPIPage, ViewModels.DiagHorticultura030202QuantoEPIPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura030202QuantoEPI_CadastrarPopupPage, ViewModels.DiagHorticultura030202QuantoEPI_CadastrarPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura0303MercadoProcessamentoPage, ViewModels.DiagHorticultura0303MercadoProcessamentoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura0304FormacaoProfissionalPage, ViewModels.DiagHorticultura0304FormacaoProfissionalPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPage, ViewModels.DiagHorticultura0304FormacaoProfissional_CadastrarCursoPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura0305SonhoPage, ViewModels.DiagHorticultura0305SonhoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoHorticultura.DiagHorticultura0306ObservacaoPage, ViewModels.DiagHorticultura0306ObservacaoPageViewModel>();
            // The sheep screens, 01 to 07, each with a view model of matching name in the flat
            // ViewModels namespace.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoOvinocultura.DiagOvino01Page, ViewModels.DiagOvino01PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoOvinocultura.DiagOvino02Page, ViewModels.DiagOvino02PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoOvinocultura.DiagOvino03Page, ViewModels.DiagOvino03PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoOvinocultura.DiagOvino04Page, ViewModels.DiagOvino04PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoOvinocultura.DiagOvino05Page, ViewModels.DiagOvino05PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoOvinocultura.DiagOvino06Page, ViewModels.DiagOvino06PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoOvinocultura.DiagOvino07Page, ViewModels.DiagOvino07PageViewModel>();
            // The fish-farming screens, 01 to 07. Each key carries the topic after the number, for
            // example "DiagPiscicultura04SanidadePage".
            containerRegistry.RegisterForNavigation<Views.DiagnosticoPiscicultura.DiagPiscicultura01InformacaoProducaoPage, ViewModels.DiagPiscicultura01InformacaoProducaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoPiscicultura.DiagPiscicultura02ConhecimentoPage, ViewModels.DiagPiscicultura02ConhecimentoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoPiscicultura.DiagPiscicultura03AlimentacaoPage, ViewModels.DiagPiscicultura03AlimentacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoPiscicultura.DiagPiscicultura04SanidadePage, ViewModels.DiagPiscicultura04SanidadePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoPiscicultura.DiagPiscicultura05ManejoPage, ViewModels.DiagPiscicultura05ManejoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoPiscicultura.DiagPiscicultura06ControleAlevinosPage, ViewModels.DiagPiscicultura06ControleAlevinosPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoPiscicultura.DiagPiscicultura07CuidadosPage, ViewModels.DiagPiscicultura07CuidadosPageViewModel>();
            // The swine screens, 01 to 07, from the namespace shared with poultry only in name.
            // Their keys begin with "DiagSuinocultura".
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusSuinocultura.DiagSuinocultura01Page, ViewModels.DiagSuinocultura01PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusSuinocultura.DiagSuinocultura02Page, ViewModels.DiagSuinocultura02PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusSuinocultura.DiagSuinocultura03Page, ViewModels.DiagSuinocultura03PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusSuinocultura.DiagSuinocultura04Page, ViewModels.DiagSuinocultura04PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusSuinocultura.DiagSuinocultura05Page, ViewModels.DiagSuinocultura05PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusSuinocultura.DiagSuinocultura06Page, ViewModels.DiagSuinocultura06PageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoGranjaPlusSuinocultura.DiagSuinocultura07Page, ViewModels.DiagSuinocultura07PageViewModel>();
            // The view model here is named without the Page part that its view has. Because the
            // pairing is given by the type arguments, the names need not correspond.
            containerRegistry.RegisterForNavigation<Views.Diagnostico01ProdutorPage, ViewModels.Diagnostico01ProdutorViewModel>();
            containerRegistry.RegisterForNavigation<Views.Diagnostico02ProdutorPainelPage, ViewModels.Diagnostico02ProdutorPainelPageViewModel>();
            // The general diagnostic flow, 01 to 0305. The keys keep their digit prefixes, for
            // example "Diagnostico030305AtividadePage".
            containerRegistry.RegisterForNavigation<Views.Diagnostico0301FormularioPadraoPage, ViewModels.Diagnostico0301FormularioPadraoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Diagnostico0302EstruturaFamiliarPage, ViewModels.Diagnostico0302EstruturaFamiliarViewModel>();
            containerRegistry.RegisterForNavigation<Views.Diagnostico030305AtividadePage, ViewModels.Diagnostico030305AtividadePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Diagnostico0303CaracterizacaoPage, ViewModels.Diagnostico0303CaracterizacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Diagnostico0304EconomiaSocialPage, ViewModels.Diagnostico0304EconomiaSocialPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Diagnostico0305AmbientalPage, ViewModels.Diagnostico0305AmbientalPageViewModel>();
            // The dairy diagnostic screens, 0301 to 0307, from their own view sub-namespace.
            containerRegistry.RegisterForNavigation<Views.DiagnosticoLeite.DiagnosticoLeite0301InformacoesPage, ViewModels.DiagnosticoLeite0301InformacoesPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoLeite.DiagnosticoLeite0302ConhecimentoPage, ViewModels.DiagnosticoLeite0302ConhecimentoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoLeite.DiagnosticoLeite0303AlimentacaoPage, ViewModels.DiagnosticoLeite0303AlimentacaoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoLeite.DiagnosticoLeite0304SanidadePage, ViewModels.DiagnosticoLeite0304SanidadePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoLeite.DiagnosticoLeite0305ManejoPage, ViewModels.DiagnosticoLeite0305ManejoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoLeite.DiagnosticoLeite0306ManejoReprodutivoPage, ViewModels.DiagnosticoLeite0306ManejoReprodutivoPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.DiagnosticoLeite.DiagnosticoLeite0307QualidadePage, ViewModels.DiagnosticoLeite0307QualidadePageViewModel>();
            // The event screens. The next line takes its view model from ViewModels.Aluno, a
            // different namespace from every other view model here, and the explicit type argument
            // is what links them.
            containerRegistry.RegisterForNavigation<Views.EventoVisualizarPage, ViewModels.EventoVisualizarPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.EventoVisualizar_CadastrarWhatsappPage, ViewModels.Aluno.EventoVisualizar_CadastrarWhatsappPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.EventoVisualizar_CancelarRegistroPopupPage, ViewModels.EventoVisualizar_CancelarRegistroPopupViewModel>();
            containerRegistry.RegisterForNavigation<Views.EventoVisualizar_ComentarFotoPopupPage, ViewModels.EventoVisualizar_ComentarFotoPopupPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.EventoVisualizar_ExcluirFotoPage, ViewModels.EventoVisualizar_ExcluirFotoViewModel>();
            // The list of events; its key is "EventosPage".
            containerRegistry.RegisterForNavigation<Views.EventosPage, ViewModels.EventosPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.HomePage, ViewModels.HomePageViewModel>();
            containerRegistry.RegisterForNavigation<Views.Aluno.ListaAlunosPage, ViewModels.ListaAlunosPageViewModel>();
            // LoginPage and MainPage are the two targets OnInitialized chooses between, so these
            // keys must stay "LoginPage" and "MainPage".
            containerRegistry.RegisterForNavigation<Views.LoginPage, ViewModels.LoginPageViewModel>();
            containerRegistry.RegisterForNavigation<Views.MainPage, ViewModels.MainPageViewModel>();
            // The synchronisation screen, reached by the key "SincronizarPage".
            containerRegistry.RegisterForNavigation<Views.SincronizarPage, ViewModels.SincronizarPageViewModel>();
        }
    }
}
