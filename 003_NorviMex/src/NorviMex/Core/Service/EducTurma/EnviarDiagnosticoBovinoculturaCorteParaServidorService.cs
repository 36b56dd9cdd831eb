/*
 * Posts each record in the given list through the Restful service, one at a time, and writes the
 * outcome back to the local repository. The constructor first attaches each record's
 * benfeitoriamaquina, categoria and pastagem rows from their repositories, so every posted record
 * carries them. SincronizarDiagnosticos then sends each record through EnviarAsync, updates its
 * flags on success, raises SincronizacaoFinalizada for it, and saves the whole list once at the
 * end through SalvarAlteracao.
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
    public class EnviarDiagnosticoBovinoculturaCorteParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoBovinoculturaCorteRestfulService _diagnosticoBovinoculturaCorteService;
        /// <summary>
        /// Only ever set to true, after any record fails to post, so it keeps reporting a failure
        /// for the rest of this instance's life.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnosticobovinoculturacorte> ListaDiagnosticoBovinoculturaCorte { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoBovinoculturaCorteParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoBovinoculturaCorteRestfulService diagnosticoBovinoculturaCorteService, List<educturmadiagnosticobovinoculturacorte> listaDiagnosticoBovinoculturaCorte)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoBovinoculturaCorteService = diagnosticoBovinoculturaCorteService;
            ListaDiagnosticoBovinoculturaCorte = listaDiagnosticoBovinoculturaCorte;

            // Each child query reads every row of its repository and filters in memory on
            // diagnosticocorteid. A record with no matching rows gets an empty list rather than
            // null.
            foreach (var item in ListaDiagnosticoBovinoculturaCorte)
            {
                item.educturmadiagnosticobovinoculturacortebenfeitoriamaquina = _repositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository
                    .ObterTodos()
                    .Where(c => c.diagnosticocorteid == item.diagnosticocorteid)
                    .ToList();

                item.educturmadiagnosticobovinoculturacortecategoria = _repositoryWrapper.DiagnosticoBovinoculturaCorteCategoriaRepository
                    .ObterTodos()
                    .Where(c => c.diagnosticocorteid == item.diagnosticocorteid)
                    .ToList();

                item.educturmadiagnosticobovinoculturacortepastagem = _repositoryWrapper.DiagnosticoBovinoculturaCortePastagemRepository
                    .ObterTodos()
                    .Where(c => c.diagnosticocorteid == item.diagnosticocorteid)
                    .ToList();
            }
        }
        public async Task SincronizarDiagnosticos()
        {
            // With an empty list nothing is sent, no event is raised and nothing is saved.
            if (ListaDiagnosticoBovinoculturaCorte.Any())
            {
                foreach (educturmadiagnosticobovinoculturacorte itemRegistro in ListaDiagnosticoBovinoculturaCorte)
                {
                    // Records are sent one after another; the next post starts only after this
                    // response arrives.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // Synchronized status copies the finalized flag. A record that posts
                        // successfully but has isfinalizado false therefore stays marked as not
                        // synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // Raised once per record with that record's result, after its flags have been
                    // updated.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);
                }

                // Runs only after every record has been tried, and saves the full list in one
                // call, including failed records whose flags were left unchanged.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticobovinoculturacorte? educturmadiagnosticobovinoculturacorte)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticobovinoculturacorte diagnosticobovinoculturacorte)
        {
            // A null response, IsSucesso false or any thrown exception all yield false, so one
            // failing record does not stop the batch.
            try
            {
                var retorno = await _diagnosticoBovinoculturaCorteService.Post(new EducTurmaDiagnosticoBovinoculturaCorteEnvioDTO
                {
                    operacao = "E",
                    educturmadiagnosticobovinoculturacorte = diagnosticobovinoculturacorte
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
            _repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.Alterar(ListaDiagnosticoBovinoculturaCorte);
        }
    }
}
