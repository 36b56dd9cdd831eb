/*
 * Sends each educturmadiagnosticomaisflorestaplantada record in the list to the Restful service in
 * sequence, inside the generic send DTO, and saves the outcome locally. Nothing is added to the
 * records before sending; they are posted as passed in. Per record, the result sets its flags or
 * the batch error flag and is announced through SincronizacaoFinalizada. A single SalvarAlteracao
 * call after the loop writes the whole list back.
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
    public class EnviarDiagnosticoMaisFlorestaPlantadaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoMaisFlorestaPlantadaRestfulService _diagnosticoMaisFlorestaPlantadaService;
        /// <summary>
        /// Turned on by any failed post and never turned off here, so it remains true for the rest
        /// of the instance's life.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnosticomaisflorestaplantada> ListaDiagnosticoMaisFlorestaPlantada { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoMaisFlorestaPlantadaParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoMaisFlorestaPlantadaRestfulService diagnosticoMaisFlorestaPlantadaService, List<educturmadiagnosticomaisflorestaplantada> listaDiagnosticoMaisFlorestaPlantada)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoMaisFlorestaPlantadaService = diagnosticoMaisFlorestaPlantadaService;
            ListaDiagnosticoMaisFlorestaPlantada = listaDiagnosticoMaisFlorestaPlantada;
        }
        public async Task SincronizarDiagnosticos()
        {
            // An empty list skips the posts, the events and the save.
            if (ListaDiagnosticoMaisFlorestaPlantada.Any())
            {
                foreach (educturmadiagnosticomaisflorestaplantada itemRegistro in ListaDiagnosticoMaisFlorestaPlantada)
                {
                    // Records go out one at a time, each awaited before the next.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // issincronizado mirrors isfinalizado. A record that is sent but not yet
                        // finalized still counts as not synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // Raised for each record with its own result, after its flags are set.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);
                }

                // One save covering all records after the loop, including failed ones whose flags
                // were not touched.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticomaisflorestaplantada? educturmadiagnosticomaisflorestaplantada)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticomaisflorestaplantada diagnosticoMaisFlorestaPlantada)
        {
            // Null responses, IsSucesso false and any exception all map to false, so the loop
            // moves on to the next record.
            try
            {
                var retorno = await _diagnosticoMaisFlorestaPlantadaService.Post(new EducTurmaDiagnosticoGenericEnvioDTO<educturmadiagnosticomaisflorestaplantada>
                {
                    operacao = "E",
                    diagnostico = diagnosticoMaisFlorestaPlantada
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
            _repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.Alterar(ListaDiagnosticoMaisFlorestaPlantada);
        }
    }
}
