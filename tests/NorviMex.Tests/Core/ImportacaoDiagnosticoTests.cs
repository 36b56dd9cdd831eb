/*
 * Tests the services that import server diagnostics into the app's local tables. Local rows that
 * share a property and user are collapsed to one row, and other properties are left alone. A
 * server record for that property must then update the surviving row.
 */
using System.Collections.Generic;
using System.Linq;
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico;
using Xunit;

namespace NorviMex.Tests.Core
{
    public class ImportacaoDiagnosticoTests
    {
        [Fact]
        public void Duplicados_da_mesma_propriedade_ficam_em_uma_linha_sem_tocar_nas_outras()
        {
            using (var db = new BancoDeTeste())
            {
                var repo = new RepositoryWrapper(db);
                var ovino = repo.DiagnosticoOvinoculturaRepository;
                // Property 20 gets two rows, with ids 3 and 1, while property 10 has a single row
                // that must stay as it is.
                ovino.Incluir(new educturmadiagnosticoovinocultura { usuarioid = 1, educturmapessoapropriedadeid = 10, educturmadiagnosticoovinoculturaid = 2 });
                ovino.Incluir(new educturmadiagnosticoovinocultura { usuarioid = 1, educturmapessoapropriedadeid = 20, educturmadiagnosticoovinoculturaid = 3 });
                ovino.Incluir(new educturmadiagnosticoovinocultura { usuarioid = 1, educturmapessoapropriedadeid = 20, educturmadiagnosticoovinoculturaid = 1 });

                // The server list is empty, so Salvar has nothing to import and only removes
                // duplicates; the trailing 1 equals the usuarioid given to every local row.
                new DiagnosticoOvinoculturaDoServidorParaAppService(ovino, repo.LogRepository, new List<educturmadiagnosticoovinocultura>(), 1).Salvar();

                var restantes = ovino.ObterTodos().ToList();
                Assert.Equal(new[] { 10, 20 }, restantes.Select(c => c.educturmapessoapropriedadeid).OrderBy(c => c));
                // Id 3 was inserted first and is also the higher id; it is the row kept for
                // property 20.
                Assert.Equal(3, restantes.Single(c => c.educturmapessoapropriedadeid == 20).educturmadiagnosticoovinoculturaid);
            }
        }

        [Fact]
        public void O_diagnostico_do_servidor_vai_para_a_linha_que_fica_e_nao_para_a_duplicada_excluida()
        {
            using (var db = new BancoDeTeste())
            {
                var repo = new RepositoryWrapper(db);
                var padrao = repo.DiagnosticoPadraoRepository;
                // The two rows share the property and diagnostic id 5 and differ only in the audit
                // hour, 10 or 12, so they are duplicates.
                foreach (var hora in new[] { 10, 12 })
                    padrao.Incluir(new educturmadiagnostico { usuarioid = 1, educturmapessoapropriedadeid = 10, educturmadiagnosticoid = 5, auditoriadatahora = new System.DateTime(2026, 12, 1, hora, 0, 0) });

                new DiagnosticoPadraoDoServidorParaAppService(padrao, repo.LogRepository,
                    new List<educturmadiagnostico> { new educturmadiagnostico { educturmapessoapropriedadeid = 10, educturmadiagnosticoid = 5, distanciamunicipio = "30" } }, 1).Salvar();

                // Single() proves one row is left and holds the server's "30", so the update
                // reached the kept row and not the deleted one.
                Assert.Equal("30", padrao.ObterTodos().Single().distanciamunicipio);
            }
        }
    }
}
