/*
 * Pulls one diagnostic for a single property enrolment from the server and imports it into local
 * storage, choosing the diagnostic type from the selected program name. SincronizarAsync tests the
 * name against a fixed chain of text checks, and only the first match runs. That branch fetches by
 * educturmapessoapropriedadeid through its REST service; when a record comes back, it passes the
 * record to its repository's Importar together with iddodiagnostico and UsuarioId. One program
 * name is handed whole to the follow-up sync service instead, and a name matching no check does
 * nothing.
 */
using NorviMex.Core.Repository;
using NorviMex.Core.Service.Acompanhamento;
using System.Threading.Tasks;
using NorviMex.Core.Models;

namespace NorviMex.Core.Service.EducTurma
{
    public class SincronizarDiagnosticosDoServidorParaAppService
    {
        private readonly RepositoryRestfulWrapper repositoryRestfulWrapper;
        private readonly RepositoryWrapper repositoryWrapper;
        /// <summary>
        /// Passed as the last argument of every Importar call and to the delegated follow-up
        /// service.
        /// </summary>
        private readonly int UsuarioId;
        /// <summary>
        /// Key sent to each REST Get; every branch fetches by this one value.
        /// </summary>
        private readonly int educturmapessoapropriedadeid;

        public SincronizarDiagnosticosDoServidorParaAppService(RepositoryRestfulWrapper repositoryRestfulWrapper
            , RepositoryWrapper repositoryWrapper, int UsuarioId, int educturmapessoapropriedadeid)
        {
            this.repositoryRestfulWrapper = repositoryRestfulWrapper;
            this.repositoryWrapper = repositoryWrapper;
            this.UsuarioId = UsuarioId;
            this.educturmapessoapropriedadeid = educturmapessoapropriedadeid;
        }

        /// <summary>
        /// Must be set before SincronizarAsync to take effect; it is read at call time and passed
        /// to Importar as the second argument, and it is 0 when left unset. The delegated follow-up
        /// branch does not use it.
        /// </summary>
        public int iddodiagnostico { get; set; }

        /// <summary>
        /// Every check is case-sensitive and reads programaSelected directly, so it must not be
        /// null: the equality test accepts null but the StartsWith call that follows would throw.
        /// </summary>
        public async Task SincronizarAsync(string programaSelected)
        {
            // Exact match on the full name, tested first; any other spelling falls through to the
            // checks below.
            if (programaSelected == "ACOMPANHAMENTO BOVINOCULTURA DE CORTE")
            {
                // Hands the whole sync to the follow-up service, built from the same four
                // constructor values, and passes the program name on unchanged.
                var _AcompanhamentoService = new SincronizarAcompanhamentoDoServidorParaAppService(repositoryRestfulWrapper, repositoryWrapper, UsuarioId, educturmapessoapropriedadeid);
                await _AcompanhamentoService.SincronizarAsync(programaSelected);
            }
            else if (programaSelected.StartsWith("AGROINDÚSTRIA"))
            {
                // A null reply skips the import and leaves local data untouched; each branch below
                // repeats this guard, and exceptions from Get or Importar are not caught in this
                // method.
                educturmadiagnosticoagroindustria diagnosticoAgroindustria = await repositoryRestfulWrapper.DiagnosticoAgroindustriaService.Get(educturmapessoapropriedadeid);

                if (diagnosticoAgroindustria != null)
                {
                    repositoryWrapper.DiagnosticoAgroindustriaRepository.Importar(diagnosticoAgroindustria, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("APICULTURA"))
            {
                educturmadiagnosticoapicultura diagnosticoApicultura = await repositoryRestfulWrapper.DiagnosticoApiculturaService.Get(educturmapessoapropriedadeid);

                if (diagnosticoApicultura != null)
                {
                    repositoryWrapper.DiagnosticoApiculturaRepository.Importar(diagnosticoApicultura, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("FLORESTA"))
            {
                educturmadiagnosticomaisflorestaplantada diagnosticoMaisFlorestaPlantada = await repositoryRestfulWrapper.DiagnosticoMaisFlorestaPlantadaService.Get(educturmapessoapropriedadeid);

                if (diagnosticoMaisFlorestaPlantada != null)
                {
                    repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.Importar(diagnosticoMaisFlorestaPlantada, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.Contains("SUINOCULTURA"))
            {
                // Uses Contains rather than StartsWith and comes before the avicultura check, so
                // order matters: a name such as "GRANJA PLUS SUINOCULTURA" contains both
                // "SUINOCULTURA" and "GRANJA PLUS" and lands here, and swapping the two branches
                // would import it as avicultura.
                educturmadiagnosticogranjaplussuinocultura diagnosticoGranjaPlusSuinocultura = await repositoryRestfulWrapper.DiagnosticoGranjaPlusSuinoculturaService.Get(educturmapessoapropriedadeid);

                if (diagnosticoGranjaPlusSuinocultura != null)
                {
                    repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.Importar(diagnosticoGranjaPlusSuinocultura, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.Contains("AVICULTURA") || programaSelected.Contains("GRANJA PLUS"))
            {
                // Matches "AVICULTURA" or "GRANJA PLUS" anywhere in the name, so such a name is
                // taken here even if it also starts with a later prefix such as "BOVINOCULTURA DE
                // CORTE".
                educturmadiagnosticogranjaplusavicultura diagnosticoGranjaPlusAvicultura = await repositoryRestfulWrapper.DiagnosticoGranjaPlusAviculturaService.Get(educturmapessoapropriedadeid);

                if (diagnosticoGranjaPlusAvicultura != null)
                {
                    repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.Importar(diagnosticoGranjaPlusAvicultura, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("BOVINOCULTURA DE CORTE"))
            {
                // Reached only by names starting with this text; the exact follow-up name checked
                // first begins with "ACOMPANHAMENTO", so it can never land here.
                educturmadiagnosticobovinoculturacorte diagnosticoBovinoculturaCorte = await repositoryRestfulWrapper.DiagnosticoBovinoculturaCorteService.Get(educturmapessoapropriedadeid);

                if (diagnosticoBovinoculturaCorte != null)
                {
                    repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.Importar(diagnosticoBovinoculturaCorte, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("BOVINOCULTURA DE LEITE"))
            {
                educturmadiagnosticoleite diagnosticoLeite = await repositoryRestfulWrapper.DiagnosticoLeiteService.Get(educturmapessoapropriedadeid);
                if (diagnosticoLeite != null)
                {
                    repositoryWrapper.DiagnosticoLeiteRepository.Importar(diagnosticoLeite, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("HORTICULTURA"))
            {
                educturmadiagnosticohorticultura diagnosticoHorticultura = await repositoryRestfulWrapper.DiagnosticoHorticulturaService.Get(educturmapessoapropriedadeid);
                if (diagnosticoHorticultura != null)
                {
                    repositoryWrapper.DiagnosticoHorticulturaRepository.Importar(diagnosticoHorticultura, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("OVINOCULTURA"))
            {
                educturmadiagnosticoovinocultura diagnosticoOvinocuktura = await repositoryRestfulWrapper.DiagnosticoOvinoculturaService.Get(educturmapessoapropriedadeid);
                if (diagnosticoOvinocuktura != null)
                {
                    repositoryWrapper.DiagnosticoOvinoculturaRepository.Importar(diagnosticoOvinocuktura, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("PISCICULTURA"))
            {
                educturmadiagnosticopiscicultura diagnosticoPiscicultura = await repositoryRestfulWrapper.DiagnosticoPisciculturaService.Get(educturmapessoapropriedadeid);
                if (diagnosticoPiscicultura != null)
                {
                    repositoryWrapper.DiagnosticoPisciculturaRepository.Importar(diagnosticoPiscicultura, iddodiagnostico, UsuarioId);
                }
            }
            else if (programaSelected.StartsWith("DIAGNÓSTICO PADRÃO"))
            {
                // Last check; a name that matches neither this test nor any above it ends the
                // method with nothing fetched or imported.
                educturmadiagnostico diagnosticoPadrao = await repositoryRestfulWrapper.DiagnosticoPadraoService.Get(educturmapessoapropriedadeid);

                if (diagnosticoPadrao != null)
                {
                    repositoryWrapper.DiagnosticoPadraoRepository.Importar(diagnosticoPadrao, iddodiagnostico, UsuarioId);
                }
            }
        }
    }
}
