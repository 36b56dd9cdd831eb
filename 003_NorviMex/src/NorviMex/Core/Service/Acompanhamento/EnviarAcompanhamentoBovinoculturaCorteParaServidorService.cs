/*
 * Pushes locally stored beef-cattle follow-up records to the server one at a time and records the
 * server's answer on each local row. SincronizarDiagnosticos walks ListaBanco and builds a view
 * model for each row, with its herd-movement rows attached. It sends the model through
 * EnviarAsync, marks the row on success and raises SincronizacaoFinalizada after each row. It then
 * writes the whole list back through SalvarAlteracao. The constructor keeps the caller's list by
 * reference, so the caller sees the updated ids and flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NorviMex.Core.Models.Sqlite.Acompanhamento;
using NorviMex.Core.Models.ViewModel.AcompanhamentoViewModel.BovinoculturaCorteViewModel;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma;
using NorviMex.Core.WebApiRepository.AcompanhamentoApi;

namespace NorviMex.Core.Service.Acompanhamento
{
    public class EnviarAcompanhamentoBovinoculturaCorteParaServidorService : IEnviarDiagnosticoService
    {
        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;

        /// <summary>
        /// Set to true on the first failed send and never cleared by this class, so it stays true
        /// for the rest of the run.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly AcompanhamentoBovinoculturaCorteRestfulService _acompanhamentoBovinoculturaCorteRestfulService;
        public List<educateracompanhamentomaisinovacao> ListaBanco { get; }

        public EnviarAcompanhamentoBovinoculturaCorteParaServidorService(RepositoryWrapper repositoryWrapper, 
                                                                         AcompanhamentoBovinoculturaCorteRestfulService acompanhamentoBovinoculturaCorteRestfulService, 
                                                                         List<educateracompanhamentomaisinovacao> listaBanco)
        {
            _repositoryWrapper = repositoryWrapper;
            _acompanhamentoBovinoculturaCorteRestfulService = acompanhamentoBovinoculturaCorteRestfulService;
            ListaBanco = listaBanco;
        }

        public async Task SincronizarDiagnosticos()
        {

            // With an empty list nothing is sent, no event is raised and nothing is saved.
            if (ListaBanco.Any())
            {

                foreach (var itemRegistro in ListaBanco)
                {
                    var acompanhamentoBovinoculturaCorteViewModel = new AcompanhamentoBovinoculturaCorteViewModel();
                    acompanhamentoBovinoculturaCorteViewModel.From(itemRegistro);
                    // Herd movements are linked to the record by acompbovcorteid, and each
                    // matching product row becomes one MovimentacaoRebanhoViewModel.
                    acompanhamentoBovinoculturaCorteViewModel.MovimentacaoRebanho = _repositoryWrapper.EducAterAcompanhamentoMaisInovacaoProdutoRepository.ObterTodos().Where(c=>c.acompbovcorteid==itemRegistro.acompbovcorteid).ToList().Select(c => new MovimentacaoRebanhoViewModel(c)).ToList();



                    var acompanhamentomaisinovacaoidWeb = await EnviarAsync(acompanhamentoBovinoculturaCorteViewModel);

                    // Any result of zero or less counts as a failure, including the -1 that
                    // EnviarAsync returns on an exception. The row then keeps its old id and
                    // flags.
                    if (acompanhamentomaisinovacaoidWeb > 0)
                    {
                        //atualizando 
                        itemRegistro.educateracompanhamentomaisinovacaoid = acompanhamentomaisinovacaoidWeb;
                        itemRegistro.issincronizado = true;
                        itemRegistro.ispendenteparasincronizar = false;
                    }
                    else
                    {
                        IsPossuiErroNaSincronizacao = true;
                    }

                    // Passes the running error state, so once one record fails, every later event
                    // also reports false.
                    SincronizacaoFinalizada(!IsPossuiErroNaSincronizacao);
                }

                // A single save for the whole list, after all sends; rows that failed are written
                // back unchanged.
                SalvarAlteracao();
            }
        }

        public void ValidacaoObjetoLocal(educateracompanhamentomaisinovacao educateracompanhamentomaisinovacao)
        {
            
        }
        
        private async Task<int> EnviarAsync(AcompanhamentoBovinoculturaCorteViewModel acompanhamentoBovinoculturaCorteViewModel)
        {
            try
            {
                return await _acompanhamentoBovinoculturaCorteRestfulService.Post(acompanhamentoBovinoculturaCorteViewModel);
            }
            catch (Exception)
            {
                // Turning every exception into -1 means one failed call only fails that record,
                // and the loop moves on to the next one.
                return -1;
            }
        }
        
        private void SalvarAlteracao()
        {
            _repositoryWrapper.EducAterAcompanhamentoMaisInovacaoRepository.Alterar(ListaBanco);
        }

       

       

    }


}
