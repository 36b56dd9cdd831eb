/*
 * Downloads the update package from the server and applies it to the local store in a fixed order.
 * AtualizarAsync fetches the package through the events REST service and passes it to Atualizar.
 * Atualizar saves events, then students, then properties followed by diagnostics. Finally it
 * clears photos and point registrations for the events chosen by the reset service. The boolean
 * results of the Salvar calls are not checked.
 */
using NorviMex.Core.Repository;
using NorviMex.Core.Services.Evento;
using NorviMex.Core.Service.EducTurma.EducTurmaPreMatricula;
using System;
using System.Linq;
using System.Threading.Tasks;
using BraviTro.ModelData.DTO.Pessoa;
using BraviTro.ModelData.DTO;
using BraviTro.ModelData.DTO.EducTurma;

namespace NorviMex.Core.Service
{
    public class SincronizarDoServidorParaAppService
    {
        private RepositoryRestfulWrapper _repositoryRestfulWrapper;
        private readonly RepositoryWrapper _repositoryWrapper;
        private readonly int _usuarioid;
        private readonly int _pessoaid;

        public SincronizarDoServidorParaAppService(RepositoryRestfulWrapper RepositoryRestfulWrapper, RepositoryWrapper RepositoryWrapper, int pessoaid, int usuarioid)
        {
            _repositoryRestfulWrapper = RepositoryRestfulWrapper;
            _repositoryWrapper = RepositoryWrapper;
            _pessoaid = pessoaid;
            _usuarioid = usuarioid;
        }

        public async Task AtualizarAsync()
        {
            var atualizacao = await _repositoryRestfulWrapper.EventosRestfulService.Get();

            Atualizar(atualizacao);
        }

        public void Atualizar(AtualizacaoRetornoDTO atualizacao)
        {
            // Events are saved unconditionally, so eventos must be present. The reset at the end
            // runs after this step, so it sees the updated events.
            new EventoSincronizarDoServidorParaAppService(_repositoryWrapper.EventoRepository, atualizacao.eventos.ToList(), _usuarioid).Salvar();

            if (atualizacao.alunos != null && atualizacao.alunos.Any())
            {
                // Students are keyed by the person id, while the other steps use the user id.
                new PreMatriculaSincronizarDoServidorParaApp(_repositoryWrapper.EventoPessoaRepository, atualizacao.alunos, _pessoaid).Salvar();
            }

            if(atualizacao.propriedades != null && atualizacao.propriedades.Any())
            {
                new PropriedadeSincronizarDoServidorParaAppService(_repositoryWrapper.PropriedadeRepository, atualizacao.propriedades, _usuarioid).Salvar();

                // Diagnostics are refreshed only when properties arrived, right after those
                // properties are merged.
                new DiagnosticoDoServidorParaAppService(_repositoryWrapper, _repositoryRestfulWrapper, _usuarioid).Salvar();
            }

            new NorviMex.Core.Service.Resetar.ExcluirFotosEPontosDeEventoReativadoService(_usuarioid)
                .ExecutarRegra(_repositoryWrapper.EventoRepository, _repositoryWrapper.EventoFotoRepository, _repositoryWrapper.EventoRegistroRepository);
        }
    }
}
