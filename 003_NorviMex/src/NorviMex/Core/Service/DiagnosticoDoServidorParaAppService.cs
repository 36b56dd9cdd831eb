/*
 * Pulls diagnostics from the server into the local database for the programs in which the given
 * user has active properties. Salvar reads the distinct program names from the user's active
 * property rows. It maps each name, by prefix or by substring, to one diagnostic type, fetches
 * every record of that type through the REST wrapper, and hands them to a type-specific saver
 * along with the log repository and the user id. After the loop, the standard diagnostic list is
 * fetched and saved no matter which programs were found.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service
{
    public class DiagnosticoDoServidorParaAppService
    {
        /// <summary>
        /// User id that picks this user's active property rows and is passed on to each saver.
        /// </summary>
        private int _usuarioid;

        public DiagnosticoDoServidorParaAppService(RepositoryWrapper repositoryWrapper, RepositoryRestfulWrapper repositoryRestfulWrapper, int usuarioid)
        {
            this.repositoryWrapper = repositoryWrapper;
            this.repositoryRestfulWrapper = repositoryRestfulWrapper;
            _usuarioid = usuarioid;
        }

        /// <summary>
        /// Declared async void, so callers get no Task to await and cannot tell when the downloads
        /// end; exceptions inside are caught below rather than reaching the caller.
        /// </summary>
        public async void Salvar()
        {
            try
            {
            // Distinct keeps each exact program string to one pass. Two different strings that
            // share a prefix, such as two names starting with APICULTURA, each trigger a full
            // download of the same type.
            var propriedades = repositoryWrapper.PropriedadeRepository.ObterTodos()
                .Where(c => c.isativo && c.usuarioid == _usuarioid)
                .Select(c => c.programa)
                .Distinct()
                .ToList();

            // The branches are tested in order and the first match wins, so the order of the
            // checks decides which type a program name downloads.
            foreach (var programa in propriedades)
            {
                if (programa.StartsWith("AGROINDÚSTRIA"))
                {
                    // GetAll takes no user argument here; the user id reaches only the saver,
                    // through _usuarioid.
                    IList<educturmadiagnosticoagroindustria> response = await repositoryRestfulWrapper.DiagnosticoAgroindustriaService.GetAll();
                    new DiagnosticoAgroindustriaDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoAgroindustriaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("APICULTURA"))
                {
                    IList<educturmadiagnosticoapicultura> response = await repositoryRestfulWrapper.DiagnosticoApiculturaService.GetAll();
                    new DiagnosticoApiculturaDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoApiculturaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("FLORESTA"))
                {
                    IList<educturmadiagnosticomaisflorestaplantada> response = await repositoryRestfulWrapper.DiagnosticoMaisFlorestaPlantadaService.GetAll();
                    new DiagnosticoFlorestasDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.Contains("SUINOCULTURA"))
                {
                    // Swine is tested before poultry, so a name such as GRANJA PLUS SUINOCULTURA,
                    // which contains both SUINOCULTURA and GRANJA PLUS, lands here and not in the
                    // poultry branch.
                    IList<educturmadiagnosticogranjaplussuinocultura> response = await repositoryRestfulWrapper.DiagnosticoGranjaPlusSuinoculturaService.GetAll();
                    new DiagnosticoGranjaPlusSuinoculturaDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.Contains("AVICULTURA") || programa.Contains("GRANJA PLUS"))
                {
                    // Reached only by names that contain AVICULTURA or GRANJA PLUS but not
                    // SUINOCULTURA.
                    IList<educturmadiagnosticogranjaplusavicultura> response = await repositoryRestfulWrapper.DiagnosticoGranjaPlusAviculturaService.GetAll();
                    new DiagnosticoGranjaPlusAviculturaDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("BOVINOCULTURA DE CORTE"))
                {
                    // The name ACOMPANHAMENTO BOVINOCULTURA DE CORTE does not start with this
                    // prefix and matches no earlier test, so it falls through to the empty
                    // equality branch at the end.
                    IList<educturmadiagnosticobovinoculturacorte> response = await repositoryRestfulWrapper.DiagnosticoBovinoculturaCorteService.GetAll();
                    new DiagnosticoBovinoculturaCorteDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoBovinoculturaCorteRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("BOVINOCULTURA DE LEITE"))
                {
                    IList<educturmadiagnosticoleite> response = await repositoryRestfulWrapper.DiagnosticoLeiteService.GetAll();
                    new DiagnosticoBovinoculturaLeiteDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoLeiteRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("HORTICULTURA"))
                {
                    IList<educturmadiagnosticohorticultura> response = await repositoryRestfulWrapper.DiagnosticoHorticulturaService.GetAll();
                    new DiagnosticoHorticulturaDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoHorticulturaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("OVINOCULTURA"))
                {
                    IList<educturmadiagnosticoovinocultura> response = await repositoryRestfulWrapper.DiagnosticoOvinoculturaService.GetAll();
                    new DiagnosticoOvinoculturaDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoOvinoculturaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("PISCICULTURA"))
                {
                    IList<educturmadiagnosticopiscicultura> response = await repositoryRestfulWrapper.DiagnosticoPisciculturaService.GetAll();
                    new DiagnosticoPisciculturaDoServidorParaAppService(
                        repositoryWrapper.DiagnosticoPisciculturaRepository,
                        repositoryWrapper.LogRepository,
                        response,
                        _usuarioid
                    ).Salvar();
                }
                else if (programa.StartsWith("DIAGNÓSTICO PADRÃO"))
                {
                    //bloco técnico, esse bloco é a chamada do método do delegar.
                }
                else if (programa == "ACOMPANHAMENTO BOVINOCULTURA DE CORTE")
                {
                    // Esse programa é baixado individualmente, isso cria um problema de sincronização pois não tem como selecionar de uma vez,
                    // Alguns programas não tem ROTA na hora de atualizar
                    // esse programa não é atualizado porquê não é selecionado
                    // A existência de ROTA é opicional, por esse motivo não é atualizado
                }
            }

            //delegator
            var educturmadiagnosticoPadraolist = await repositoryRestfulWrapper.DiagnosticoPadraoService.GetAll();
            // Runs after the loop for every call, which is why the DIAGNÓSTICO PADRÃO branch above
            // can stay empty.
            new DiagnosticoPadraoDoServidorParaAppService(
                repositoryWrapper.DiagnosticoPadraoRepository,
                repositoryWrapper.LogRepository,
                educturmadiagnosticoPadraolist,
                _usuarioid
            ).Salvar();
            }
            catch (System.Exception ex)
            {
                // An exception from any fetch or save stops the remaining programs and the
                // standard step as well. It is only written to debug output and is not rethrown.
                System.Diagnostics.Debug.WriteLine(ex);
            }



        }


        /// <summary>
        /// Repository set used both for the property query and as the source of each saver's
        /// repositories.
        /// </summary>
        RepositoryWrapper repositoryWrapper;
        private readonly RepositoryRestfulWrapper repositoryRestfulWrapper;

    }

}
