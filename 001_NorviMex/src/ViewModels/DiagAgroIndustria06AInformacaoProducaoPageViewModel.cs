/*
 * Backs the production-information page of the agroindustry diagnostic, which has the longest
 * checklist of these pages. The page keeps no selection state of its own. On leaving, it writes
 * CalculaSituacao's result into the DiagnosticoAgroindustria record from the base class.
 * Preenchimentos reports every answer on this page as present or missing.
 */
using Prism.AppModel;
using Prism.Navigation;
using Prism.Services;
using NorviMex.Core.Models;

using Xamarin.Essentials;
using Xamarin.Forms;
using NorviMex.ViewModels.UtilViewModel;

namespace NorviMex.ViewModels
{
    public class DiagAgroIndustria06AInformacaoProducaoPageViewModel : DiagnosticoAgroindustriaViewModelGenerico
    {
        public DiagAgroIndustria06AInformacaoProducaoPageViewModel(INavigationService navigationService, IPageDialogService pageDialogService) : base(navigationService, pageDialogService)
        {
        }

        /// <summary>
        /// Completion goes into situacao_06, the slot the panel reads for this page.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // The status is computed before base.OnNavigatedFrom, so the stored value is already
            // current when the base runs.
            DiagnosticoAgroindustria.situacao_06 = CalculaSituacao();
            base.OnNavigatedFrom(parameters);

        }
        public override bool[] Preenchimentos()
        {
            // 41 entries. Fields tested with HasValue, such as quantidadeproducaomensal, the falta
            // answers, legislacao and the two porcentagem values, are nullable value types, so 0
            // or false counts as an answer and only an unset value counts as missing. The other
            // fields count when not null. A new question on this page is reported only once its
            // entry is added here.
            return new bool[] {
                DiagnosticoAgroindustria.areaconstruidaagro != null,
                DiagnosticoAgroindustria.areaagro != null,
                DiagnosticoAgroindustria.quantidadeproducaomensal.HasValue,
                DiagnosticoAgroindustria.quantidadeproducaototal != null,
                DiagnosticoAgroindustria.rendimentounidades != null,
                DiagnosticoAgroindustria.distanciaagrocomprador != null,
                DiagnosticoAgroindustria.porcentagemprogramasdogoverno != null,
                DiagnosticoAgroindustria.porcentagemamercados != null,
                DiagnosticoAgroindustria.porcentagemprodutosfeiras != null,
                DiagnosticoAgroindustria.porcentagemconsumidor != null,
                DiagnosticoAgroindustria.porcentagemmunicipio != null,
                DiagnosticoAgroindustria.determinadoprecoproduto != null,
                DiagnosticoAgroindustria.porqueproduz != null,
                DiagnosticoAgroindustria.pretencaoproximosanosproducao != null,
                DiagnosticoAgroindustria.faltamaodeobra.HasValue,
                DiagnosticoAgroindustria.faltacreditorural.HasValue,
                DiagnosticoAgroindustria.faltainformacatecnica.HasValue,
                DiagnosticoAgroindustria.faltainformacaomercado.HasValue,
                DiagnosticoAgroindustria.legislacao.HasValue,
                DiagnosticoAgroindustria.faltaconhecimentogerencial.HasValue,
                DiagnosticoAgroindustria.principalfonteinformacao != null,
                DiagnosticoAgroindustria.porcentagemdapropriedade.HasValue,
                DiagnosticoAgroindustria.porcentagemdeoutrolocal.HasValue,
                DiagnosticoAgroindustria.temmanualdeboaspraticas != null,
                DiagnosticoAgroindustria.capacitacaoboaspraticas != null,
                DiagnosticoAgroindustria.procedimentosoperacionaispadrao != null,
                DiagnosticoAgroindustria.realizamanutencaoareas != null,
                DiagnosticoAgroindustria.agrotemaguatratada != null,
                DiagnosticoAgroindustria.realizahigienizacao != null,
                DiagnosticoAgroindustria.analiseaguamicrobio != null,
                DiagnosticoAgroindustria.analiseaguafisio != null,
                DiagnosticoAgroindustria.analiseaguaclorolivre != null,
                DiagnosticoAgroindustria.frequenciamonitoramento != null,
                DiagnosticoAgroindustria.utilizaepitouca != null,
                DiagnosticoAgroindustria.utilizaepiluva != null,
                DiagnosticoAgroindustria.utilizaepibota != null,
                DiagnosticoAgroindustria.utilizaepiavental != null,
                DiagnosticoAgroindustria.utilizaepiuniforme != null,
                DiagnosticoAgroindustria.controlevetoresepragas != null,
                DiagnosticoAgroindustria.localpropriorecebermateriaprima != null,
                DiagnosticoAgroindustria.localproprioarmazenamento != null,

            };
        }
    }
}
