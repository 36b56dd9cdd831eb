/*
 * Sends each educturmadiagnostico record in the list to the Restful service in turn and stores the
 * outcome locally. Unlike a single save at the end, each record is written to the repository right
 * after its result is reported. Records that were handled before an interruption therefore stay
 * saved. Each result updates the record's flags or the batch error flag and is reported through
 * SincronizacaoFinalizada.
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
    public class EnviarDiagnosticoPadraoParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoPadraoRestfulService _diagnosticoPadraoService;
        /// <summary>
        /// Becomes true after any failed post and is never reset here.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnostico> ListaDiagnosticoPadrao { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoPadraoParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoPadraoRestfulService diagnosticoPadraoService, List<educturmadiagnostico> listaDiagnosticoPadrao)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoPadraoService = diagnosticoPadraoService;
            ListaDiagnosticoPadrao = listaDiagnosticoPadrao;
        }
        public async Task SincronizarDiagnosticos()
        {
            // An empty list sends nothing and saves nothing.
            if (ListaDiagnosticoPadrao.Any())
            {
                foreach (educturmadiagnostico itemRegistro in ListaDiagnosticoPadrao)
                {
                    // Each record's post is awaited before the next one starts.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // issincronizado copies isfinalizado. A record sent while not finalized
                        // therefore remains marked as not synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // Raised once per record, after its flags change and before it is saved.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);

                    // Saves this record immediately, whether it succeeded or not. A failed record
                    // is written with its flags unchanged.
                    _repositoryWrapper.DiagnosticoPadraoRepository.Alterar(itemRegistro);
                }
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnostico? educturmadiagnostico)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnostico diagnosticopadrao)
        {
            // Any exception, a null response or IsSucesso false all give false, so the loop goes
            // on to the next record.
            try
            {
                var retorno = await _diagnosticoPadraoService.Post(new EducTurmaDiagnosticoPadraoEnvioDTO
                {
                    operacao = "I",
                    educturmadiagnostico = diagnosticopadrao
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
            _repositoryWrapper.DiagnosticoPadraoRepository.Alterar(ListaDiagnosticoPadrao);
        }
    }
}
