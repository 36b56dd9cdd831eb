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
                ovino.Incluir(new educturmadiagnosticoovinocultura { usuarioid = 1, educturmapessoapropriedadeid = 10, educturmadiagnosticoovinoculturaid = 2 });
                ovino.Incluir(new educturmadiagnosticoovinocultura { usuarioid = 1, educturmapessoapropriedadeid = 20, educturmadiagnosticoovinoculturaid = 3 });
                ovino.Incluir(new educturmadiagnosticoovinocultura { usuarioid = 1, educturmapessoapropriedadeid = 20, educturmadiagnosticoovinoculturaid = 1 });

                new DiagnosticoOvinoculturaDoServidorParaAppService(ovino, repo.LogRepository, new List<educturmadiagnosticoovinocultura>(), 1).Salvar();

                var restantes = ovino.ObterTodos().ToList();
                Assert.Equal(new[] { 10, 20 }, restantes.Select(c => c.educturmapessoapropriedadeid).OrderBy(c => c));
                Assert.Equal(3, restantes.Single(c => c.educturmapessoapropriedadeid == 20).educturmadiagnosticoovinoculturaid);
            }
        }
    }
}
