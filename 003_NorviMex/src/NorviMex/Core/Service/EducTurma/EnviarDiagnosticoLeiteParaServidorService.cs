/*
 * Posts each educturmadiagnosticoleite record in the list to the service one after another and
 * stores the outcome locally. Records are sent as passed in, with no child rows loaded. Each
 * result updates the record's flags, raises SincronizacaoFinalizada and may set the batch error
 * flag. After the loop, SalvarAlteracao saves the whole list in one call.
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
    public class EnviarDiagnosticoLeiteParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoBovinoculturaLeiteService _diagnosticoLeiteService;
        /// <summary>
        /// Set to true by any failed post and never set back, so it stays true for this instance.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnosticoleite> ListaDiagnosticoLeite { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoLeiteParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoBovinoculturaLeiteService diagnosticoLeiteService, List<educturmadiagnosticoleite> listaDiagnosticoLeite)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoLeiteService = diagnosticoLeiteService;
            ListaDiagnosticoLeite = listaDiagnosticoLeite;
        }
        public async Task SincronizarDiagnosticos()
        {
            // If the list is empty nothing is sent, raised or saved.
            if (ListaDiagnosticoLeite.Any())
            {
                foreach (educturmadiagnosticoleite itemRegistro in ListaDiagnosticoLeite)
                {
                    // Each record's post is awaited before the next begins.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // Copying isfinalizado means a record sent while not finalized is still
                        // marked as not synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // One event per record with its result, raised after the flags are updated.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);
                }

                // Saves every record after the loop, failed ones included with their flags
                // unchanged.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticoleite? educturmadiagnosticoleite)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticoleite diagnosticoleite)
        {
            // Failure of any kind, whether a null response, IsSucesso false or an exception,
            // becomes false and does not stop the batch.
            try
            {
                var retorno = await _diagnosticoLeiteService.Post(new EducTurmaDiagnosticoLeiteEnvioDTO
                {
                    operacao = "I",
                    educturmadiagnosticoleite = diagnosticoleite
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
            _repositoryWrapper.DiagnosticoLeiteRepository.Alterar(ListaDiagnosticoLeite);
        }
    }
}
