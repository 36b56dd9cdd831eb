/*
 * Computes a fill-in status for each of the seven screens of an agroindustria diagnostic as soon
 * as the validator is built. For every screen, the constructor builds one flag per question, each
 * flag a plain null test on the constructor argument. It stores whatever ValidaTela returns for
 * that list in the matching situacao_ property, reached through Diagnostico. PreenchimentosGeral
 * only reads those stored statuses, so edits made to the record after construction are not
 * reflected until a new validator is created.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.Enums;

namespace NorviMex.Core.Service.EducTurma.Validacao
{
    /// <summary>
    /// Derives from the generic validator, which supplies Diagnostico, ValidaTela and the
    /// overridable PreenchimentosGeral replaced below.
    /// </summary>
    public class DiagnosticoAgroindustriaValidacaoService : DiagnosticoGenericoValidacaoService<educturmadiagnosticoagroindustria>
    {
        /// <summary>
        /// The base constructor runs before this body, so Diagnostico is already available when the
        /// first status is written.
        /// </summary>
        public DiagnosticoAgroindustriaValidacaoService(educturmadiagnosticoagroindustria educturmadiagnosticoagroindustria) : base(educturmadiagnosticoagroindustria)
        {
            // Screen 1 checks seven fields. Every flag in this class is a bare != null test, so an
            // empty string or a zero still counts as answered, and only a missing value makes a
            // flag false.
            Diagnostico.situacao_01 = ValidaTela(new[]
            {
                educturmadiagnosticoagroindustria.perfilproprietario !=null,
                educturmadiagnosticoagroindustria.escolaridade !=null,
                educturmadiagnosticoagroindustria.proprietariodesde != null,
                educturmadiagnosticoagroindustria.sucessaoagroindustria != null,
                educturmadiagnosticoagroindustria.rendafamiliar != null,
                educturmadiagnosticoagroindustria.residetempo != null,
                educturmadiagnosticoagroindustria.tiporesidencia != null
            });

            // Screen 2 has twenty-six flags; the trailing comma after the last entry is allowed in
            // a C# array initializer and adds no element.
            Diagnostico.situacao_02 = ValidaTela(new[]
            {
                educturmadiagnosticoagroindustria.nomeagro != null,
                educturmadiagnosticoagroindustria.municipioagro != null,
                educturmadiagnosticoagroindustria.ufagro != null,
                educturmadiagnosticoagroindustria.atividadeagro != null,
                educturmadiagnosticoagroindustria.produtosagro != null,
                educturmadiagnosticoagroindustria.razaosocialagro != null,
                educturmadiagnosticoagroindustria.nomefantasiaagro != null,
                educturmadiagnosticoagroindustria.comercializacaoproducao != null,
                educturmadiagnosticoagroindustria.registroorgaoagro != null,
                educturmadiagnosticoagroindustria.inscricaoestadual != null,
                educturmadiagnosticoagroindustria.cnpjagro != null,
                educturmadiagnosticoagroindustria.alvarasanitario != null,
                educturmadiagnosticoagroindustria.alvarafuncionamento != null,
                educturmadiagnosticoagroindustria.areaocupadaindustria != null,
                educturmadiagnosticoagroindustria.areaconstruida != null,
                educturmadiagnosticoagroindustria.estruturafisica != null,
                educturmadiagnosticoagroindustria.agrolocalizacao != null,
                educturmadiagnosticoagroindustria.qualadistanciadasede != null,
                educturmadiagnosticoagroindustria.roteirodeacesso != null,
                educturmadiagnosticoagroindustria.acessoagro != null,
                educturmadiagnosticoagroindustria.possuienerga != null,
                educturmadiagnosticoagroindustria.agroindustriaafetada != null,
                educturmadiagnosticoagroindustria.utilizaalgumatecnologia != null,
                educturmadiagnosticoagroindustria.agroassistencia != null,
                educturmadiagnosticoagroindustria.qualinformacaorecebe != null,
                educturmadiagnosticoagroindustria.informacaocarencia != null,
            });

            // Screen 3: the percentage questions are checked only for presence, not for whether
            // their values add up to any total.
            Diagnostico.situacao_03 = ValidaTela(new[]
            {
                educturmadiagnosticoagroindustria.quemfazadministracao != null,
                educturmadiagnosticoagroindustria.porcentagemagroindustria != null,
                educturmadiagnosticoagroindustria.porcentagematividadesrurais != null,
                educturmadiagnosticoagroindustria.porcentagematividadesnaorurais != null,
                educturmadiagnosticoagroindustria.rotinacontroles != null,
                educturmadiagnosticoagroindustria.estruturatel != null,
                educturmadiagnosticoagroindustria.porcentagemclt != null,

                educturmadiagnosticoagroindustria.porcentagemcontrato != null,
                educturmadiagnosticoagroindustria.porcentagemrecibo != null,
                educturmadiagnosticoagroindustria.porcentagemnenhumcontrole != null,
                educturmadiagnosticoagroindustria.porcentagemnaotemmaodeobra != null,
                educturmadiagnosticoagroindustria.estruturatel != null,
                educturmadiagnosticoagroindustria.proprietariotreinamento != null
            });

            // Screen 4 depends on only three fields, so filling those three is enough to give this
            // screen an all-true list.
            Diagnostico.situacao_04 = ValidaTela(new[]
            {
                educturmadiagnosticoagroindustria.embalagemintegridade != null,
                educturmadiagnosticoagroindustria.localapropriado != null,
                educturmadiagnosticoagroindustria.veiculolegislacao != null,
            });

            // Screen 5 checks just creditorural and valordasparcelas; leaving either one null puts
            // a false into the list.
            Diagnostico.situacao_05 = ValidaTela(new[]
            {
                educturmadiagnosticoagroindustria.creditorural != null,
                educturmadiagnosticoagroindustria.valordasparcelas != null,
            });

            // Screen 6 is the longest list, so a single unanswered field among its many questions
            // is enough to put a false into what ValidaTela receives.
            Diagnostico.situacao_06 = ValidaTela(new[]
            {
                educturmadiagnosticoagroindustria.areaconstruidaagro != null,
                educturmadiagnosticoagroindustria.areaagro != null,
                educturmadiagnosticoagroindustria.quantidadeproducaomensal != null,
                educturmadiagnosticoagroindustria.quantidadeproducaototal != null,
                educturmadiagnosticoagroindustria.rendimentounidades != null,
                educturmadiagnosticoagroindustria.distanciaagrocomprador != null,
                educturmadiagnosticoagroindustria.porcentagemprogramasdogoverno != null,
                educturmadiagnosticoagroindustria.porcentagemamercados != null,
                educturmadiagnosticoagroindustria.porcentagemprodutosfeiras != null,
                educturmadiagnosticoagroindustria.porcentagemconsumidor != null,
                educturmadiagnosticoagroindustria.porcentagemmunicipio != null,
                educturmadiagnosticoagroindustria.determinadoprecoproduto != null,
                educturmadiagnosticoagroindustria.porqueproduz != null,
                educturmadiagnosticoagroindustria.pretencaoproximosanosproducao != null,
                educturmadiagnosticoagroindustria.faltamaodeobra != null,
                educturmadiagnosticoagroindustria.faltacreditorural != null,
                educturmadiagnosticoagroindustria.faltainformacatecnica != null,
                educturmadiagnosticoagroindustria.faltainformacaomercado != null,
                educturmadiagnosticoagroindustria.legislacao != null,
                educturmadiagnosticoagroindustria.faltaconhecimentogerencial != null,
                educturmadiagnosticoagroindustria.principalfonteinformacao != null,
                educturmadiagnosticoagroindustria.porcentagemdapropriedade != null,
                educturmadiagnosticoagroindustria.porcentagemdeoutrolocal != null,
                educturmadiagnosticoagroindustria.temmanualdeboaspraticas != null,
                educturmadiagnosticoagroindustria.capacitacaoboaspraticas != null,
                educturmadiagnosticoagroindustria.procedimentosoperacionaispadrao != null,
                educturmadiagnosticoagroindustria.realizamanutencaoareas != null,
                educturmadiagnosticoagroindustria.agrotemaguatratada != null,
                educturmadiagnosticoagroindustria.realizahigienizacao != null,
                educturmadiagnosticoagroindustria.analiseaguamicrobio != null,
                educturmadiagnosticoagroindustria.analiseaguafisio != null,
                educturmadiagnosticoagroindustria.analiseaguaclorolivre != null,
                educturmadiagnosticoagroindustria.frequenciamonitoramento != null,
                educturmadiagnosticoagroindustria.utilizaepitouca != null,
                educturmadiagnosticoagroindustria.utilizaepiluva != null,
                educturmadiagnosticoagroindustria.utilizaepibota != null,
                educturmadiagnosticoagroindustria.utilizaepiavental != null,
                educturmadiagnosticoagroindustria.utilizaepiuniforme != null,
                educturmadiagnosticoagroindustria.controlevetoresepragas != null,
                educturmadiagnosticoagroindustria.localpropriorecebermateriaprima != null,
                educturmadiagnosticoagroindustria.localproprioarmazenamento != null,
            });

            // Screen 7 depends on observacoesentrevistador alone: when it is null the list is
            // {false}, and any non-null value, even an empty string, gives {true}.
            Diagnostico.situacao_07 = ValidaTela(new[]
            {
                educturmadiagnosticoagroindustria.observacoesentrevistador != null
            });
        }

        /// <summary>
        /// Returns one bool per screen in screen order, from index 0 for situacao_01 to index 6 for
        /// situacao_07, each true only when that stored status equals Completo. For example, if
        /// only screen 4 falls short of Completo, the result is six trues with a false at index 3.
        /// </summary>
        public override bool[] PreenchimentosGeral()
        {
            return new[] {
            Diagnostico.situacao_01 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_02 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_03 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_04 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_05 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_06 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            ,   Diagnostico.situacao_07 == SituacaoPreenchimentoDiagnosticoEnum.Completo
            };
        }
    }
}
