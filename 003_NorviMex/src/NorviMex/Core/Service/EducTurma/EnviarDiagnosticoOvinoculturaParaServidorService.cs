/*
 * Posts each educturmadiagnosticoovinocultura record in the list to the Restful service, one at a
 * time, using the generic send DTO, and writes the outcome back locally. Records are sent as
 * given, with no related rows loaded first. Each result updates the record's flags or the batch
 * error flag and is reported through SincronizacaoFinalizada. The full list is then saved once
 * through SalvarAlteracao.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.WebApiRepository.DiagnosticoApi;
using BraviTro.ModelData.DTO.EducTurma;
using GARSAREL.Framework.Util;
using GARSAREL.Framework.XamarinSqLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.EducTurma
{
    public class EnviarDiagnosticoOvinoculturaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoOvinoculturaRestfulService _diagnosticoOvinoculturaService;
        /// <summary>
        /// Set to true when any record fails; it is never cleared in this class.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnosticoovinocultura> ListaDiagnosticoOvinocultura { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoOvinoculturaParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoOvinoculturaRestfulService diagnosticoOvinoculturaService, List<educturmadiagnosticoovinocultura> listaDiagnosticoOvinocultura)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoOvinoculturaService = diagnosticoOvinoculturaService;
            ListaDiagnosticoOvinocultura = listaDiagnosticoOvinocultura;
        }
        public async Task SincronizarDiagnosticos()
        {
            // With no records, nothing is posted, no event fires and nothing is saved.
            if (ListaDiagnosticoOvinocultura.Any())
            {
                foreach (educturmadiagnosticoovinocultura itemRegistro in ListaDiagnosticoOvinocultura)
                {
                    // Records are sent sequentially, each post awaited before the next.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // Synchronized copies finalized, so a successfully sent record that is not
                        // finalized is left not synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // Fired once per record with its result, after its flags are updated.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);
                }

                // Saves the entire list after the loop, failed records included with unchanged
                // flags.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticoovinocultura? educturmadiagnosticoovinocultura)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticoovinocultura diagnosticoOvinocultura)
        {
            // Returns false for a null response, for IsSucesso false or for any exception, so one
            // failure does not halt the batch.
            try
            {
                var retorno = await _diagnosticoOvinoculturaService.Post(new EducTurmaDiagnosticoGenericEnvioDTO<educturmadiagnosticoovinocultura>
                {
                    operacao = "E",
                    diagnostico = diagnosticoOvinocultura
                });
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
            _repositoryWrapper.DiagnosticoOvinoculturaRepository.Alterar(ListaDiagnosticoOvinocultura);
        }
    }
}
