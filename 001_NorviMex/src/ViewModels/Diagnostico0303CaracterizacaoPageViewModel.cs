/*
 * Backs section 3 of the standard diagnosis, property and infrastructure. On leaving, it stores
 * the section status and then derives yes/no flags for energy, mobile signal and internet from the
 * other answers.
 */
using NorviMex.ViewModels.UtilViewModel;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;

namespace NorviMex.ViewModels
{
    public class Diagnostico0303CaracterizacaoPageViewModel : DiagnosticoPadraoViewModelGenerico
    {
        public Diagnostico0303CaracterizacaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
            Title = "3. Caracterização da propriedade e infraestrutura";
        }

        #region --- Overrides ---

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Completion depends only on tamanhopropriedadeabsoluto, so computing it before the
            // derived flags below gives the same result.
            DiagnosticoPadrao.situacao_03 = CalculaSituacao();

            // A null source counts as absent. Any one of the four sources set to true gives "S";
            // otherwise the result is "N", including when all four are null.
            if (DiagnosticoPadrao.energiagerador == true || DiagnosticoPadrao.energiasolar == true || DiagnosticoPadrao.energiaredeconvencional == true || DiagnosticoPadrao.energiabiodigestor == true)
                DiagnosticoPadrao.possuienergia = "S";
            else
                DiagnosticoPadrao.possuienergia = "N";

            // The "NÃO POSSUI" choice becomes signal "N" and an empty carrier. A null or empty
            // carrier leaves the signal flag as it was.
            if(DiagnosticoPadrao.operadora == "NÃO POSSUI")
            {
                DiagnosticoPadrao.sinaldetelefoniamovel = "N";
                DiagnosticoPadrao.operadora = "";
            }
            else if (!string.IsNullOrEmpty(DiagnosticoPadrao.operadora))
            {
                DiagnosticoPadrao.sinaldetelefoniamovel = "S";
            }

            // Same rule for internet: "NÃO POSSUI" gives "N" and clears the type, any other
            // non-empty type gives "S", and an empty type changes nothing.
            if (DiagnosticoPadrao.internetqual == "NÃO POSSUI")
            {
                DiagnosticoPadrao.acessointernet = "N";
                DiagnosticoPadrao.internetqual = "";
            }
            else if (!string.IsNullOrEmpty(DiagnosticoPadrao.internetqual))
            {
                DiagnosticoPadrao.acessointernet = "S";
            }
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// The only completion check; it yields false rather than throwing when DiagnosticoPadrao
        /// is null.
        /// </summary>
        public override bool[] Preenchimentos()
        {
            return new[] {
                DiagnosticoPadrao != null && DiagnosticoPadrao.tamanhopropriedadeabsoluto.HasValue
            };
        }
        #endregion
    }
}
