/*
 * Backs page 08 of the DiagnosticoBovinoculturaCorte diagnostic. A pick list for
 * participaoutroprograma writes each choice into the record and shows a follow-up field only for
 * "OUTROS". Arriving replays the stored answer through that setter, and leaving stores
 * CalculaSituacao's result in situacao_08. Completion flags come from Validar08 of a validation
 * service built over the record.
 */
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Service.EducTurma.Validacao;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagBoviCorte0308AtividadesPageViewModel : DiagnosticoBovCorteViewModelGenerico
    {
        public DiagBoviCorte0308AtividadesPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The base runs first. The assignment then pushes the stored answer through the
            // setter, so participaoutroprogramaoutro_IsMostrar matches the record and stays false
            // when nothing is stored.
            base.OnNavigatedTo(parameters);
            participaoutroprograma_Selected = DiagnosticoBovinoculturaCorte.participaoutroprograma;
        }

        private bool _participaoutroprogramaoutro_IsMostrar;
        public bool participaoutroprogramaoutro_IsMostrar
        {
            get => _participaoutroprogramaoutro_IsMostrar;
            set => SetProperty(ref _participaoutroprogramaoutro_IsMostrar, value);
        }

        /// <summary>
        /// Backing field for participaoutroprograma_Selected. It is written only through
        /// SetProperty, so every change is notified.
        /// </summary>
        private string participaoutroprograma_Selected1;

        public string participaoutroprograma_Selected
        {
            get => participaoutroprograma_Selected1;
            set
            {
                // The record and the flag are updated on every assignment, even when SetProperty
                // finds the value unchanged. Example: "OUTROS" shows the follow-up, but "outros"
                // does not, because == is case-sensitive.
                SetProperty(ref participaoutroprograma_Selected1, value);
                DiagnosticoBovinoculturaCorte.participaoutroprograma = value;
                participaoutroprogramaoutro_IsMostrar = value == "OUTROS";
            }
        }
        
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is set before the base call, so base.OnNavigatedFrom sees the updated
            // value.
            DiagnosticoBovinoculturaCorte.situacao_08 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);
        }
        public override bool[] Preenchimentos()
        {
            // A new validation service is built on each call, so its flags reflect the record as
            // it is at that moment.
            return new DiagnosticoBovinoculturaCorteValidacaoService(DiagnosticoBovinoculturaCorte).Validar08();
        }
    }
}
