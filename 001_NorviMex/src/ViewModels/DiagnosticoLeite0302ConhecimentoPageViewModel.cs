/*
 * Binds ten picker selections on a dairy diagnosis page to fields of the shared DiagnosticoLeite
 * model and records the page's status when the user leaves. Each selected-item setter writes the
 * item's Id into the matching model field, so the model mirrors the pickers. On arrival, after the
 * base navigation handling, every picker is re-selected from the stored Ids. On leaving,
 * situacao_02 is set from CalculaSituacao before the base handling runs. Preenchimentos delegates
 * to the validation service's Validar02 for this page's fill state.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Service;
using NorviMex.Core.Service.EducTurma.Validacao;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorviMex.ViewModels
{
    public class DiagnosticoLeite0302ConhecimentoPageViewModel : UtilViewModel.DiagnosticoLeiteViewModelGenerico
    {
        /// <summary>
        /// Options for c5_1 through c5_9, with Ids 0 to 2. The Ids must stay distinct, because
        /// SingleOrDefault throws when two items match a stored value.
        /// </summary>
        public List<CboViewModel> NaoVerdadeFalsoLista { get; set; } = new List<CboViewModel> { new CboViewModel(0, "Não"), new CboViewModel(1, "Verdade"), new CboViewModel(2, "Falso") };

        /// <summary>
        /// Options for c4_4_1, numbered 1 to 8 with no 0, so a stored 0 or null matches nothing and
        /// the picker comes up empty.
        /// </summary>
        public List<CboViewModel> InformacaoCarenciaLista { get; set; } = new List<CboViewModel> { new CboViewModel(1, "Planejamento da empresa rural"),
        new CboViewModel(2, "Sanidade do rebanho"),
        new CboViewModel(3, "Cálculo do custo de produção"),
        new CboViewModel(4, "Manejo do rebanho"),
        new CboViewModel(5, "Mercado de leite"),
        new CboViewModel(6, "Melhoramento genético"),
        new CboViewModel(7, "Alimentação do rebanho"),
        new CboViewModel(8, "Qualidade do leite")
        };

        /// <summary>
        /// Backing fields for the selected items: the model field holds only the Id, while these
        /// hold the list item that the picker binds to.
        /// </summary>
        CboViewModel _c5_1Selected;
        CboViewModel _c5_2Selected;
        CboViewModel _c5_3Selected;
        CboViewModel _c5_4Selected;
        CboViewModel _c5_5Selected;
        CboViewModel _c5_6Selected;
        CboViewModel _c5_7Selected;
        CboViewModel _c5_8Selected;
        CboViewModel _c5_9Selected;
        CboViewModel _c4_4_1Selected;       

        /// <summary>
        /// Setting the item copies its Id into the model (null when cleared) before raising the
        /// change, so handlers see the model already updated. The other setters follow the same
        /// pattern.
        /// </summary>
        public CboViewModel c5_1Selected
        {
            get { return _c5_1Selected; }
            set
            {
                _c5_1Selected = value;
                DiagnosticoLeite.c5_1 = value?.Id;
                RaisePropertyChanged(nameof(c5_1Selected));
            }
        }

        public CboViewModel c5_2Selected
        {
            get { return _c5_2Selected; }
            set
            {
                _c5_2Selected = value;
                DiagnosticoLeite.c5_2 = value?.Id;
                RaisePropertyChanged(nameof(c5_2Selected));
            }
        }

        public CboViewModel c5_3Selected
        {
            get { return _c5_3Selected; }
            set
            {
                _c5_3Selected = value;
                DiagnosticoLeite.c5_3 = value?.Id;
                RaisePropertyChanged(nameof(c5_3Selected));
            }
        }

        public CboViewModel c5_4Selected
        {
            get { return _c5_4Selected; }
            set
            {
                _c5_4Selected = value;
                DiagnosticoLeite.c5_4 = value?.Id;
                RaisePropertyChanged(nameof(c5_4Selected));
            }
        }

        public CboViewModel c5_5Selected
        {
            get { return _c5_5Selected; }
            set
            {
                _c5_5Selected = value;
                DiagnosticoLeite.c5_5 = value?.Id;
                RaisePropertyChanged(nameof(c5_5Selected));
            }
        }

        public CboViewModel c5_6Selected
        {
            get { return _c5_6Selected; }
            set
            {
                _c5_6Selected = value;
                DiagnosticoLeite.c5_6 = value?.Id;
                RaisePropertyChanged(nameof(c5_6Selected));
            }
        }

        public CboViewModel c5_7Selected
        {
            get { return _c5_7Selected; }
            set
            {
                _c5_7Selected = value;
                DiagnosticoLeite.c5_7 = value?.Id;
                RaisePropertyChanged(nameof(c5_7Selected));
            }
        }

        public CboViewModel c5_8Selected
        {
            get { return _c5_8Selected; }
            set
            {
                _c5_8Selected = value;
                DiagnosticoLeite.c5_8 = value?.Id;
                RaisePropertyChanged(nameof(c5_8Selected));
            }
        }

        public CboViewModel c5_9Selected
        {
            get { return _c5_9Selected; }
            set
            {
                _c5_9Selected = value;
                DiagnosticoLeite.c5_9 = value?.Id;
                RaisePropertyChanged(nameof(c5_9Selected));
            }
        }

        /// <summary>
        /// Same pattern as the c5 setters, but it draws from InformacaoCarenciaLista; for example,
        /// choosing the item with Id 7 stores 7 in c4_4_1.
        /// </summary>
        public CboViewModel c4_4_1Selected
        {
            get { return _c4_4_1Selected; }
            set
            {
                _c4_4_1Selected = value;
                DiagnosticoLeite.c4_4_1 = value?.Id;
                RaisePropertyChanged(nameof(c4_4_1Selected));
            }
        }

        public DiagnosticoLeite0302ConhecimentoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {

        }

        /// <summary>
        /// The base handling runs before the lookups, so they read DiagnosticoLeite as it stands
        /// after that handling.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Each lookup maps a stored Id back to its list item; for example, a stored c5_1 of 2
            // selects "Falso". The assignment then goes through the setter, which writes the same
            // Id back, or null when nothing matched.
            c5_1Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_1);
            c5_2Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_2);
            c5_3Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_3);
            c5_4Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_4);
            c5_5Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_5);
            c5_6Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_6);
            c5_7Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_7);
            c5_8Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_8);
            c5_9Selected = NaoVerdadeFalsoLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c5_9);
            c4_4_1Selected = InformacaoCarenciaLista.SingleOrDefault(c => c.Id == DiagnosticoLeite?.c4_4_1);
        }

        /// <summary>
        /// The status is computed before the base leave handling, so that handling sees situacao_02
        /// already updated for this page.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            DiagnosticoLeite.situacao_02 = this.CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }


        /// <summary>
        /// A fresh validation service is built on each call over the current DiagnosticoLeite. The
        /// 02 in Validar02 matches situacao_02, and the two must stay paired.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new DiagnosticoBovinoculturaLeiteValidacaoService(DiagnosticoLeite).Validar02();
        }
    }
}
