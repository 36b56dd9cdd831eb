/*
 * Sends each educturmadiagnosticohorticultura record in the list to the service in turn and
 * records the results locally. The constructor first attaches to each record its opcaoresposta
 * rows, filtered as described below, and its producaomedia rows, so the posted record carries
 * them. SincronizarDiagnosticos posts each record through EnviarAsync, updates its flags on
 * success, raises SincronizacaoFinalizada for it, and saves the whole list once through
 * SalvarAlteracao.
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
    public class EnviarDiagnosticoHorticulturaParaServidorService : IEnviarDiagnosticoService
    {
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly DiagnosticoHorticulturaService _diagnosticoPadraoService;
        /// <summary>
        /// Only ever set to true, when a record fails to post, so it stays true for this instance's
        /// remaining life.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<educturmadiagnosticohorticultura> ListaDiagnosticoHorticultura { get; }

        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        public EnviarDiagnosticoHorticulturaParaServidorService(RepositoryWrapper repositoryWrapper, DiagnosticoHorticulturaService diagnosticoPadraoService, List<educturmadiagnosticohorticultura> listaDiagnosticoHorticultura)
        {
            _repositoryWrapper = repositoryWrapper;
            _diagnosticoPadraoService = diagnosticoPadraoService;
            ListaDiagnosticoHorticultura = listaDiagnosticoHorticultura;

            foreach (var item in ListaDiagnosticoHorticultura)
            {
                // This keeps the record's answer rows, but answers to the "ondevende" question
                // only when they are selected. For example, an "ondevende" row with isselecionado
                // false is dropped, the same row with isselecionado true is kept, and rows for any
                // other codigopergunta are kept whatever their isselecionado. Each query reads all
                // rows and filters in memory, and no match gives an empty list.
                item.educturmadiagnosticohorticulturaopcaoresposta = _repositoryWrapper.DiagnosticoHorticulturaOpcaoRespostaRepository
                    .ObterTodos()
                    .Where(c => c.diagnosticohorticulturaid == item.diagnosticohorticulturaid && (c.codigopergunta != "ondevende" || c.isselecionado))
                    .ToList();

                item.educturmadiagnosticohorticulturaproducaomedia = _repositoryWrapper.DiagnosticoHorticulturaProducaoMediaRepository
                    .ObterTodos()
                    .Where(c => c.diagnosticohorticulturaid == item.diagnosticohorticulturaid)
                    .ToList();
            }
        }
        public async Task SincronizarDiagnosticos()
        {
            // An empty list means no posts, no events and no save.
            if (ListaDiagnosticoHorticultura.Any())
            {
                foreach (educturmadiagnosticohorticultura itemRegistro in ListaDiagnosticoHorticultura)
                {
                    // Records are sent strictly one at a time.
                    bool retornoSucesso = await EnviarAsync(itemRegistro);
                    if (retornoSucesso) // so salva se nao der problema no web api
                    {
                        // Synchronized status follows the finalized flag, so a record that is sent
                        // but not finalized stays marked as not synchronized.
                        itemRegistro.issincronizado = itemRegistro.isfinalizado;
                        itemRegistro.iseditando = false;
                    }
                    else
                        IsPossuiErroNaSincronizacao = true;

                    // Raised for every record with its own result, after its flags change.
                    SincronizacaoFinalizada.Invoke(retornoSucesso);
                }

                // The full list is saved once after the loop, with failed records still carrying
                // their old flags.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educturmadiagnosticohorticultura? educturmadiagnosticohorticultura)
        {
        }

        private async Task<bool> EnviarAsync(educturmadiagnosticohorticultura diagnosticopadrao)
        {
            // A null response, IsSucesso false or any caught exception all return false, so the
            // batch keeps going.
            try
            {
                var retorno = await _diagnosticoPadraoService.Post(new EducTurmaDiagnosticoHorticulturaEnvioDTO
                {
                    operacao = "I",
                    educturmadiagnosticohorticultura = diagnosticopadrao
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
            _repositoryWrapper.DiagnosticoHorticulturaRepository.Alterar(ListaDiagnosticoHorticultura);
        }
    }
}
