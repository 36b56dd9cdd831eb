/*
 * Builds the menu entries for beef cattle follow-up months of one property enrollment. Entries
 * come from the local follow-up table, newest first. MontarCor maps a fill state to a display
 * color. ListarMeses builds every entry directly with the gray Pendente pair rather than calling
 * MontarCor.
 */
using NorviMex.Core.Models.Enums;
using NorviMex.Core.Models.Poco;
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.Core.Repository.AcompanhamentoRepository;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace NorviMex.Core.Service.Acompanhamento.ListarItensMenuAcompanhamento
{
    internal class ListarItensMenuAcompanhamentoBovinoculturaCorteService
    {
        private readonly EducAterAcompanhamentoMaisInovacaoRepository _educAterAcompanhamentoMaisInovacaoRepository;
        /// <summary>
        /// This is the enrollment whose follow-up rows ListarMeses lists. It is fixed for the
        /// lifetime of the service.
        /// </summary>
        private readonly int educturmapessoapropriedadeid;

        public ListarItensMenuAcompanhamentoBovinoculturaCorteService(EducAterAcompanhamentoMaisInovacaoRepository educAterAcompanhamentoMaisInovacaoRepository, int educturmapessoapropriedadeid)
        {
            _educAterAcompanhamentoMaisInovacaoRepository = educAterAcompanhamentoMaisInovacaoRepository;
            this.educturmapessoapropriedadeid = educturmapessoapropriedadeid;
        }

        /// <summary>
        /// Each fill state gets its own color, and anything not Parcial or Completo falls through
        /// to gray.
        /// </summary>
        public Color MontarCor(SituacaoPreenchimentoDiagnosticoEnum situacao)
        {
            switch (situacao)
            {
                case SituacaoPreenchimentoDiagnosticoEnum.Parcial:
                    return Color.Yellow;
                case SituacaoPreenchimentoDiagnosticoEnum.Completo:
                    return Color.Green;
                case SituacaoPreenchimentoDiagnosticoEnum.Pendente:
                default:
                    return Color.Gray;
            }
        }

        public List<DiagnosticoAreaPoco> ListarMeses()
        {
            // Rows are sorted by ano descending, then mes descending within a year, so later
            // months of the same year come first.
            return _educAterAcompanhamentoMaisInovacaoRepository.ObterTodos()
                                   .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                                   .OrderByDescending(c => c.ano)
                                   .ThenByDescending(c => c.mes)
                                   .Select(c =>
                                   {
                                       // The title pads the month to two digits and appends the
                                       // year after a slash; month 3 shows as "03". Every entry
                                       // opens the same page, with acompbovcorteid passed as its
                                       // parameter.
                                       return new DiagnosticoAreaPoco()
                                       {
                                           titulo = string.Format("{0:00}/{1}", c.mes, c.ano),
                                           Cor = Color.Gray,
                                           Situacao = SituacaoPreenchimentoDiagnosticoEnum.Pendente,
                                           Page = "AcompBoviCorte0301CabecalhoPage",
                                           idparametro = c.acompbovcorteid
                                       };
                                   }).ToList();
        }
    }
}
