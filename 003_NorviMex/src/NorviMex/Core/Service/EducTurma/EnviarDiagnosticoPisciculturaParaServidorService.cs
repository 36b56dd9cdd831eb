/*
 * Sends each locally held piscicultura diagnostic to the server, one awaited post at a time, then
 * writes the whole list back to the local repository. Each item's outcome is reported through
 * SincronizacaoFinalizada, and any failure sets IsPossuiErroNaSincronizacao. The post helper turns
 * every failure, thrown exceptions included, into false, so the loop itself never stops early.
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
    public class EnviarDiagnosticoPisciculturaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;

        private readonly DiagnosticoPisciculturaRestfulService _diagnosticoPisciculturaService;
        /// <summary>
        /// Set to true by a failed send and never cleared by this class, so it reports whether any
        /// item failed across all calls made on this instance.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }

        public List<educturmadiagnosticopiscicultura> ListaDiagnosticoPiscicultura { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoPisciculturaParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoPisciculturaRestfulService diagnosticoPisciculturaService, List<educturmadiagnosticopiscicultura> listaDiagnosticoPiscicultura)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoPisciculturaService = diagnosticoPisciculturaService;
            ListaDiagnosticoPiscicultura = listaDiagnosticoPiscicultura;
        }

        public async Task SincronizarDiagnosticos()
        {
            // An empty list sends nothing, raises no event and skips the save.
            if (ListaDiagnosticoPiscicultura.Any())
            {
                foreach (var itemRegistro in ListaDiagnosticoPiscicultura)
                {

                    var statusSincronzacao = await EnviarAsync(itemRegistro);
                    if (statusSincronzacao)
                    {
                        // A record counts as synchronised only if it was also finalised, so an
                        // accepted but unfinished record keeps issincronizado false; either way
                        // editing mode is cleared.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                    {
                        IsPossuiErroNaSincronizacao = true;
                    }

                    // Raised once per item, right after that item's send and carrying that item's
                    // own result, before the next item is posted.
                    SincronizacaoFinalizada(statusSincronzacao);
                }

                // Runs once after the loop and saves every item, including failed ones whose flags
                // were left as they were.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticopiscicultura educturmadiagnosticopiscicultura)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticopiscicultura diagnosticoPiscicultura)
        {
            try
            {
                // Posts the record wrapped with operacao "E"; true is returned only when the call
                // completes without throwing and the reply is non-null with IsSucesso set.
                EducTurmaDiagnosticoGenericRetornoDTO retorno = await _diagnosticoPisciculturaService.Post(new EducTurmaDiagnosticoGenericEnvioDTO<educturmadiagnosticopiscicultura>()
                { operacao = "E", diagnostico = diagnosticoPiscicultura });

                if (retorno == null || !retorno.IsSucesso)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        private void SalvarAlteracao()
        {
            _repositoryWrapper.DiagnosticoPisciculturaRepository.Alterar(ListaDiagnosticoPiscicultura);
        }
    }
}
