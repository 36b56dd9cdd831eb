/*
 * Applies a downloaded list of pre-enrolled students to the instructor's local rows. The
 * constructor takes one snapshot of local rows for the instructor. Salvar first inserts the pairs
 * missing locally and then deletes local rows whose student and class pair is gone. A failed
 * insert makes Salvar return false and skips the delete, while delete errors are swallowed.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using BraviTro.ModelData.DTO.Pessoa;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service.EducTurma.EducTurmaPreMatricula
{
    public class PreMatriculaSincronizarDoServidorParaApp
    {
        private readonly EventoPessoaRepository _eventoPessoaRepository;
        private readonly int _pessoaid;
        private List<PessoaAlunoBaixarDTO> _listaAlunosDoRestful;
        private List<EventoPessoa> _alunosNoSqLite;

        public PreMatriculaSincronizarDoServidorParaApp(EventoPessoaRepository eventoPessoaRepository, List<PessoaAlunoBaixarDTO> listaAlunosDoRestful, int pessoaid)
        {
            _eventoPessoaRepository = eventoPessoaRepository;
            _pessoaid = pessoaid;
            // The snapshot is taken once here, so rows inserted by SalvarNovos are not in it when
            // deletions are computed.
            _alunosNoSqLite = eventoPessoaRepository.ObterTodos().Where(c => c.pessoaidinstrutor == _pessoaid).ToList();
            _listaAlunosDoRestful = listaAlunosDoRestful;
        }

        private List<EventoPessoa> MontarListaDeNovosAlunos()
        {
            // A pair counts as new if no local row for this instructor has the same student and
            // class. If local holds (5, 2) and the server sends (5, 2) and (5, 3), only (5, 3)
            // becomes a new EventoPessoa.
            return _listaAlunosDoRestful.Where(c => !_alunosNoSqLite.Any(x => x.pessoaidaluno == c.pessoaidaluno && x.educturmaid == c.educturmaid)).Select(c => new EventoPessoa(c)).ToList();
        }

        /// <summary>
        /// Local records whose student and class pair no longer appears on the server are marked
        /// for deletion, except finished ones still waiting to be sent.
        /// </summary>
        private List<int> MontaListaParaExclusaoQuandoNaoExisteMaisNoRest()
        {
            // Given a synced local row (5, 4) missing from the server, its eventopessoaid is
            // listed, whereas a finished, unsent (5, 4) row stays.
            return _alunosNoSqLite.Where(c => !(c.isfinalizado && !c.issincronizado) && !_listaAlunosDoRestful.Any(x => x.pessoaidaluno == c.pessoaidaluno && x.educturmaid == c.educturmaid)).Select(c => c.eventopessoaid).ToList();
        }

        /// <summary>
        /// A failed insert propagates, so Salvar returns false.
        /// </summary>
        private void SalvarNovos()
        {
            try
            {
                var listaParaEnviar = MontarListaDeNovosAlunos();
                if(listaParaEnviar.Any())
                {
                    _eventoPessoaRepository.Incluir(listaParaEnviar);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletion errors are swallowed, so Salvar still returns true.
        /// </summary>
        private void ExcluirQuandoNaoExisteMaisNoRest()
        {
            try
            {
                var listaParaExclusao = MontaListaParaExclusaoQuandoNaoExisteMaisNoRest();
                if (listaParaExclusao.Any())
                {
                    _eventoPessoaRepository.Excluir(listaParaExclusao);
                }
            }
            catch (Exception)
            {
            }
        }

        public bool Salvar()
        {
            try
            {
                // A null list skips both steps. An empty list instead deletes every local row
                // except those finished and unsent.
                if (_listaAlunosDoRestful != null)
                {
                    // Inserts run before deletes; if SalvarNovos throws,
                    // ExcluirQuandoNaoExisteMaisNoRest never runs.
                    SalvarNovos();
                    ExcluirQuandoNaoExisteMaisNoRest();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
