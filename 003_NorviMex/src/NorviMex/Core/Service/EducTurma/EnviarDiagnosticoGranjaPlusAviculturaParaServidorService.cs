/*
 * Sends each educturmadiagnosticogranjaplusavicultura record in the list to the Restful service in
 * turn, wrapped in the generic send DTO, then records the outcome locally. No child rows are
 * loaded here, so records are posted exactly as they were passed in. For each record the result
 * updates its flags, is reported through SincronizacaoFinalizada, and marks the batch as failed
 * when the post fails. The whole list is then written back in one call through SalvarAlteracao.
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
    public class EnviarDiagnosticoGranjaPlusAviculturaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoGranjaPlusAviculturaRestfulService _diagnosticoGranjaPlusAviculturaService;
        /// <summary>
        /// Set to true by any failed record and never reset here, so it stays true for the rest of
        /// this instance's life.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnosticogranjaplusavicultura> ListaDiagnosticoGranjaPlusAvicultura { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoGranjaPlusAviculturaParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoGranjaPlusAviculturaRestfulService diagnosticoGranjaPlusAviculturaService, List<educturmadiagnosticogranjaplusavicultura> listaDiagnosticoGranjaPlusAvicultura)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoGranjaPlusAviculturaService = diagnosticoGranjaPlusAviculturaService;
            ListaDiagnosticoGranjaPlusAvicultura = listaDiagnosticoGranjaPlusAvicultura;
        }
        public async Task SincronizarDiagnosticos()
        {
            // An empty list skips everything, including the event and the save.
            if (ListaDiagnosticoGranjaPlusAvicultura.Any())
            {
                foreach (educturmadiagnosticogranjaplusavicultura itemRegistro in ListaDiagnosticoGranjaPlusAvicultura)
                {
                    // Records are posted one at a time, each awaited before the next.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // Success copies isfinalizado into issincronizado. A successfully sent
                        // record that is not finalized still reads as not synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // Fired for every record, successful or not, once its flags are set.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);
                }

                // Saves the full list after the loop, so failed records are written back with
                // their flags unchanged.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticogranjaplusavicultura? educturmadiagnosticogranjaplusavicultura)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticogranjaplusavicultura diagnosticoGranjaPlusAvicultura)
        {
            // Any exception is caught and reported as false, just like a null response or
            // IsSucesso false, so the loop continues with the next record.
            try
            {
                var retorno = await _diagnosticoGranjaPlusAviculturaService.Post(new EducTurmaDiagnosticoGenericEnvioDTO<educturmadiagnosticogranjaplusavicultura>
                {
                    operacao = "E",
                    diagnostico = diagnosticoGranjaPlusAvicultura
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
            _repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.Alterar(ListaDiagnosticoGranjaPlusAvicultura);
        }
    }
}
