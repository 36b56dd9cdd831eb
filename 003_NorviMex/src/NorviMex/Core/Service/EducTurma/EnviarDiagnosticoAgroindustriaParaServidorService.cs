/*
 * Sends each agroindustry diagnosis in the list to the server one at a time, updates its local
 * flags from the outcome, and then writes the whole list back to the local repository in one call.
 * SincronizarDiagnosticos drives the loop, EnviarAsync turns each send into a true or false
 * result, and SalvarAlteracao persists the list. The list passed to the constructor is the one
 * that gets changed and saved. SincronizacaoFinalizada is raised once per item, before the save.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.WebApiRepository.DiagnosticoApi;
using BraviTro.ModelData.DTO.EducTurma;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.EducTurma
{
    public class EnviarDiagnosticoAgroindustriaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoAgroindustriaRestfulService _diagnosticoAgroindustriaService;

        /// <summary>
        /// Any failed send sets this to true and nothing here sets it back, so it stays true for
        /// later calls on the same instance.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        
        public List<educturmadiagnosticoagroindustria> ListaDiagnosticoAgroindustria { get; }
        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoAgroindustriaParaServidorService(RepositoryWrapper repositoryWrapper,
            DiagnosticoAgroindustriaRestfulService diagnosticoAgroindustriaService, List<educturmadiagnosticoagroindustria> listaDiagnosticoAgroindustria)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoAgroindustriaService = diagnosticoAgroindustriaService;
            ListaDiagnosticoAgroindustria = listaDiagnosticoAgroindustria;
        }

        public async Task SincronizarDiagnosticos()
        {
            // An empty list returns without raising the event or touching the repository.
            if (!ListaDiagnosticoAgroindustria.Any())
                return;

            foreach (var itemRegistro in ListaDiagnosticoAgroindustria)
            {
                var dadosCorretos = await EnviarAsync(itemRegistro);
                if (dadosCorretos)
                {
                    // A successful send marks the row synchronized only if it is finalized, so an
                    // unfinished diagnosis stays unsynchronized. Failed rows keep their flags but
                    // are still saved with the list.
                    itemRegistro.issincronizado = itemRegistro.isfinalizado;
                    itemRegistro.iseditando = false;
                }
                else
                {
                    IsPossuiErroNaSincronizacao = true;
                }

                SincronizacaoFinalizada(dadosCorretos);
            }

            // This runs once after the loop, so if an event handler throws partway through, none
            // of the flag changes from this call are persisted.
            SalvarAlteracao();
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticoagroindustria educturmadiagnosticoagroindustria)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticoagroindustria diagnosticoAgroindustria)
        {
            // A null response, a response without IsSucesso, or any exception from Post all count
            // as failure.
            try
            {
                var result = await _diagnosticoAgroindustriaService.Post(new EducTurmaDiagnosticoGenericEnvioDTO<educturmadiagnosticoagroindustria>()
                {
                    operacao = "E",
                    diagnostico = diagnosticoAgroindustria
                });

                if (result == null || !result.IsSucesso)
                    return false;

            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private void SalvarAlteracao()
        {
            _repositoryWrapper.DiagnosticoAgroindustriaRepository.Alterar(ListaDiagnosticoAgroindustria);
        }
    }
}
