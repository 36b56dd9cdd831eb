/*
 * Backs section 2, family structure, of the standard diagnosis. The residence picker writes its
 * numeric code to DiagnosticoPadrao. A command opens a detail page for one family member position.
 * On leaving, the section status is stored from four fill checks. Five member slots expose a name
 * and a colour for the view; the names start as "COMPONENTE 1" to "COMPONENTE 5".
 */
using NorviMex.Core.Models.DTO;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using GARSAREL.Framework.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GARSAREL.Framework.Util.Extensions;

namespace NorviMex.ViewModels
{
    public class Diagnostico0302EstruturaFamiliarViewModel : DiagnosticoPadraoViewModelGenerico
    {
        private string _Parentes1Nome = "COMPONENTE 1";
        private string _Parentes2Nome = "COMPONENTE 2";
        private string _Parentes3Nome = "COMPONENTE 3";
        private string _Parentes4Nome = "COMPONENTE 4";
        private string _Parentes5Nome = "COMPONENTE 5";
        /// <summary>
        /// Codes stored on the model: 1 for FAZENDA, 2 for CIDADE; Preenchimentos relies on 1
        /// meaning the producer lives on the farm.
        /// </summary>
        public List<CboViewModel> residenciadoprodutorLista { get; set; } = new List<CboViewModel>()
        {
           new CboViewModel(1, "FAZENDA"),
           new CboViewModel(2, "CIDADE")
        };

        private CboViewModel _residenciadoprodutorSelected;

        /// <summary>
        /// Left at the default Color value unless assigned; each public property raises change
        /// notification through SetProperty.
        /// </summary>
        private Color _Parentes1Cor;
        private Color _Parentes2Cor;
        private Color _Parentes3Cor;
        private Color _Parentes4Cor;
        private Color _Parentes5Cor;

        public Color Parentes1Cor { get { return _Parentes1Cor; } set { SetProperty(ref _Parentes1Cor, value); } }
        public Color Parentes2Cor { get { return _Parentes2Cor; } set { SetProperty(ref _Parentes2Cor, value); } }
        public Color Parentes3Cor { get { return _Parentes3Cor; } set { SetProperty(ref _Parentes3Cor, value); } }
        public Color Parentes4Cor { get { return _Parentes4Cor; } set { SetProperty(ref _Parentes4Cor, value); } }
        public Color Parentes5Cor { get { return _Parentes5Cor; } set { SetProperty(ref _Parentes5Cor, value); } }

        public string Parentes1Nome { get { return _Parentes1Nome; } set { SetProperty(ref _Parentes1Nome, value); } }
        public string Parentes2Nome { get { return _Parentes2Nome; } set { SetProperty(ref _Parentes2Nome, value); } }
        public string Parentes3Nome { get { return _Parentes3Nome; } set { SetProperty(ref _Parentes3Nome, value); } }
        public string Parentes4Nome { get { return _Parentes4Nome; } set { SetProperty(ref _Parentes4Nome, value); } }
        public string Parentes5Nome { get { return _Parentes5Nome; } set { SetProperty(ref _Parentes5Nome, value); } }
        public Diagnostico0302EstruturaFamiliarViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            Title = "2. Estrutura Familiar";

            BtnComponenteFamiliarCommand = new DelegateCommand<string>(ComponenteFamiliarCommandAsync);
            BtnComponenteFamiliarExcluirCommand = new DelegateCommand<string>(ComponenteFamiliarExcluirCommand);
        }

        /// <summary>
        /// Unlike the Parentes properties, this setter sets the field directly and raises the
        /// change itself after updating the model.
        /// </summary>
        public CboViewModel residenciadoprodutorSelected
        {
            get { return _residenciadoprodutorSelected; }
            set
            {
                _residenciadoprodutorSelected = value;
                DiagnosticoPadrao.residenciadoprodutor = value?.Id;
                base.RaisePropertyChanged();
            }
        }

        #region --AcessoDesktop--
        public DelegateCommand<string> BtnComponenteFamiliarCommand { get; set; }

        public DelegateCommand<string> BtnComponenteFamiliarExcluirCommand { get; set; }

        /// <summary>
        /// Opens the member detail page for the given slot position as a normal, unanimated push
        /// (Prism's useModalNavigation and animated set to false).
        /// </summary>
        public async void ComponenteFamiliarCommandAsync(string posicao)
        {
            await NavigationService.NavigateAsync("Diagnostico030202EstruturaFamiliarPage", new NavigationParameters { { "posicao", posicao } }, false, false);
        }

        /// <summary>
        /// The position argument is not used; only AtualizarParentesco is called.
        /// </summary>
        public void ComponenteFamiliarExcluirCommand(string posicao)
        {
            AtualizarParentesco();
        }

        #endregion

        #region --- Overrides ---

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Stores the section status before the base handler runs.
            DiagnosticoPadrao.situacao_02 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Restores the residence picker from the stored code; null or an unknown code leaves
            // it empty.
            residenciadoprodutorSelected = residenciadoprodutorLista.SingleOrDefault(c => c.Id == DiagnosticoPadrao?.residenciadoprodutor);

            AtualizarParentesco();
        }
        private void AtualizarParentesco()
        { }

        public override bool[] Preenchimentos()
        {
            // Visit frequency is required only when the producer does not live on the farm. For
            // example, residence 2 with no frequency gives false, while residence 1 gives true
            // whatever the frequency.
            return new[] {
                DiagnosticoPadrao.residenciadoprodutor.HasValue,
                DiagnosticoPadrao.residenciadoprodutor == 1 || DiagnosticoPadrao.frequenciavisitapropriedade.HasValue,
                DiagnosticoPadrao.tempoexecutaatividaderural != null,
                DiagnosticoPadrao.origempropriedade != null,
            };
        }
        #endregion
    }
}
