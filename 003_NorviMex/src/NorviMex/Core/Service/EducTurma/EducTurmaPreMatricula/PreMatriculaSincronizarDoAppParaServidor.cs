/*
 * Sends one instructor's finished, unsent pre-enrollments for a class and reports the outcome
 * through SincronizacaoFinalizada. The constructor picks the rows once; SincronizarDiagnosticos
 * posts them one at a time, sets the error flag on any failure and keeps going. It then saves the
 * list and raises the event with true only if no send failed.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.WebApiRepository;
using BraviTro.ModelData.DTO.Pessoa;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Service.EducTurma.EducTurmaPreMatricula
{
    public class PreMatriculaSincronizarDoAppParaServidor : IEnviarDiagnosticoService
    {
        private RepositoryWrapper _repositoryWrapper;
        private PessoaAlunoResfulService _pessoaAlunoResfulService;
        private readonly int _usuarioid;
        public event SincronizacaoFinalizadaEvent SincronizacaoFinalizada;
        /// <summary>
        /// Only ever set to true, so once a send fails the flag stays set for this instance.
        /// </summary>
        public bool IsPossuiErroNaSincronizacao { get; private set; }
        public List<EventoPessoa> ListaPreInscritosParaSincronizar { get; private set; }

        public PreMatriculaSincronizarDoAppParaServidor(RepositoryWrapper repositoryWrapper, PessoaAlunoResfulService pessoaAlunoResfulService, int pessoaid, int usuarioid, Models.Evento evento)
        {
            _repositoryWrapper = repositoryWrapper;
            _pessoaAlunoResfulService = pessoaAlunoResfulService;
            _usuarioid = usuarioid;
            // Chosen once, when the object is built: matching class, this instructor, finished and
            // not yet synced.
            ListaPreInscritosParaSincronizar = _repositoryWrapper.EventoPessoaRepository.ObterTodos().Where(c => c.educturmaid == evento.educturmaid && c.pessoaidinstrutor == pessoaid && c.isfinalizado && !c.issincronizado).ToList();
        }
        
        public async Task SincronizarDiagnosticos()
        {
            if (ListaPreInscritosParaSincronizar.Any())
            {
                foreach (var item in ListaPreInscritosParaSincronizar)
                {
                    // Sends are awaited in sequence, and a failure does not stop the loop.
                    var resultado = await Enviar(item);
                    if (!resultado)
                    {
                        IsPossuiErroNaSincronizacao = true;
                    }
                }
                // All rows are saved again, including those Enviar already saved.
                _repositoryWrapper.EventoPessoaRepository.Alterar(ListaPreInscritosParaSincronizar);
            }
            // Invoke is called directly, so a handler must be subscribed; it also fires with true
            // when the list is empty.
            SincronizacaoFinalizada.Invoke(!IsPossuiErroNaSincronizacao);
        }

        private async Task<bool> Enviar(EventoPessoa eventoPessoa)
        {
            try
            {
                var retorno = await _pessoaAlunoResfulService.Post(new PessoaAlunoEnvioDTO
                {
                    EventoPessoa = eventoPessoa.ToPessoaAlunoBaixarDTO()
                });

                // Only a positive server flag marks the row as synced and stores the student id.
                if (retorno.issincronizado)
                {
                    eventoPessoa.issincronizado = true;
                    eventoPessoa.pessoaidaluno = retorno.pessoaidaluno;
                    _repositoryWrapper.EventoPessoaRepository.Alterar(eventoPessoa);
                }
                // True means no exception, not that the server accepted the row, so a not-synced
                // reply still counts as success.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
