/*
 * Backs section 01 of a milk diagnostic, holding one yes/no choice stored as "1" or "0" in
 * comercializalaticinio. On arrival, after the base has run, the stored code selects the matching
 * list entry. Each later selection writes its Id straight back to the diagnostic. On leaving,
 * situacao_01 is computed before the base leave handling, and Preenchimentos delegates to the
 * validation service's Validar01.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.ViewModels
{
    public class DiagnosticoLeite0301InformacoesPageViewModel : DiagnosticoLeiteViewModelGenerico
    {
        public List<CboStrViewModel> SimNaoNumeral2Lista { get; set; } = new List<CboStrViewModel>
        {
            new CboStrViewModel("1", "Sim"),
            new CboStrViewModel("0", "Não")
        };

        private CboStrViewModel _comercializalaticinioSelected;
        public CboStrViewModel comercializalaticinioSelected
        {
            get => _comercializalaticinioSelected;
            set
            {
                _comercializalaticinioSelected = value;
                // A null selection stores a null code.
                DiagnosticoLeite.comercializalaticinio = value?.Id;
                base.RaisePropertyChanged("comercializalaticinioSelected");
            }
        }

        public DiagnosticoLeite0301InformacoesPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            
            // SingleOrDefault gives null when the stored value is null or matches neither "1" nor
            // "0", for example "2". The setter then stores null over it.
            comercializalaticinioSelected = SimNaoNumeral2Lista
                .SingleOrDefault(c => c.Id == DiagnosticoLeite?.comercializalaticinio);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            this.DiagnosticoLeite.situacao_01 = base.CalculaSituacao();

            base.OnNavigatedFrom(parameters);
        }

        public override bool[] Preenchimentos()
        {
            var dia = new DiagnosticoBovinoculturaLeiteValidacaoService(this.DiagnosticoLeite);

            return dia.Validar01();
        }
    }
}
