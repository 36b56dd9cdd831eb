/*
 * Posts every educturmadiagnosticogranjaplussuinocultura record in the list to the Restful service
 * sequentially, using the generic send DTO, and persists the results locally. Records are sent as
 * they were passed in, with no extra rows loaded. SincronizarDiagnosticos drives the flow:
 * EnviarAsync turns each post into a true or false result. The result decides the record's flags
 * and the batch error flag, and is reported through SincronizacaoFinalizada. SalvarAlteracao then
 * saves the whole list once.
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
    public class EnviarDiagnosticoGranjaPlusSuinoculturaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoGranjaPlusSuinoculturaRestfulService _diagnosticoGranjaPlusSuinoculturaService;
        /// <summary>
        /// Becomes true once any record fails, and nothing in this class clears it.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnosticogranjaplussuinocultura> ListaDiagnosticoGranjaPlusSuinocultura { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoGranjaPlusSuinoculturaParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoGranjaPlusSuinoculturaRestfulService diagnosticoGranjaPlusSuinoculturaService, List<educturmadiagnosticogranjaplussuinocultura> listaDiagnosticoGranjaPlusSuinocultura)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoGranjaPlusSuinoculturaService = diagnosticoGranjaPlusSuinoculturaService;
            ListaDiagnosticoGranjaPlusSuinocultura = listaDiagnosticoGranjaPlusSuinocultura;
        }
        public async Task SincronizarDiagnosticos()
        {
            // When the list is empty, nothing is posted, no event fires and no save happens.
            if (ListaDiagnosticoGranjaPlusSuinocultura.Any())
            {
                foreach (educturmadiagnosticogranjaplussuinocultura itemRegistro in ListaDiagnosticoGranjaPlusSuinocultura)
                {
                    // Each post is awaited before the next record is sent.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // issincronizado takes the value of isfinalizado. A record that was sent
                        // but is not finalized is left marked as not synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // One notification per record, carrying its own result, raised after its flags
                    // are updated.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);
                }

                // A single save for the whole list after all records are tried. Failed records are
                // included with their flags as they were.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticogranjaplussuinocultura? educturmadiagnosticogranjaplussuinocultura)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticogranjaplussuinocultura diagnosticoGranjaPlusSuinocultura)
        {
            // Returns false on a null response, on IsSucesso false or on any exception, so a
            // single failure never aborts the loop.
            try
            {
                var retorno = await _diagnosticoGranjaPlusSuinoculturaService.Post(new EducTurmaDiagnosticoGenericEnvioDTO<educturmadiagnosticogranjaplussuinocultura>
                {
                    operacao = "E",
                    diagnostico = diagnosticoGranjaPlusSuinocultura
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
            _repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.Alterar(ListaDiagnosticoGranjaPlusSuinocultura);
        }
    }
}
