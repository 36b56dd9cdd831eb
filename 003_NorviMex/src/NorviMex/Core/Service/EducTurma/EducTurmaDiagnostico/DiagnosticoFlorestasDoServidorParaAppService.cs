using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico
{
    /// <summary>
    /// Syncs planted forest diagnostics from the server list into the local store for one user.
    /// </summary>
    public class DiagnosticoFlorestasDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticomaisflorestaplantada>
    {
        DiagnosticoMaisFlorestaPlantadaRepository _repository;

        public DiagnosticoFlorestasDoServidorParaAppService(DiagnosticoMaisFlorestaPlantadaRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticomaisflorestaplantada> listaRestful,
            int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "FLORESTA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Only this user's rows are loaded; the same list feeds every fix step and the import.
            List<educturmadiagnosticomaisflorestaplantada> listaBd = _repository.ObterTodos()
                .Where(c => c.usuarioid == _usuarioid)
                .ToList();

            // Duplicates go first so each property keeps one row to receive the server id.
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (educturmadiagnosticomaisflorestaplantada diagnosticoApi in _listaRestful)
            {
                // Matching is by server id; throws if two local rows share one.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticomaisflorestaplantadaid == diagnosticoApi.educturmadiagnosticomaisflorestaplantadaid);

                if (diagnosticoBd == null)
                {
                    // The new row gets only its keys; Importar copies the server content into it.
                    diagnosticoBd = new educturmadiagnosticomaisflorestaplantada()
                    {
                        educturmadiagnosticomaisflorestaplantadaid = diagnosticoApi.educturmadiagnosticomaisflorestaplantadaid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBd);
                }

                // Rows being edited on the device are not overwritten by server data.
                if (!diagnosticoBd.iseditando)
                {
                    int diagnosticoId = diagnosticoBd.diagnosticomaisflorestaplantadaid;
                    _repository.Importar(diagnosticoApi, diagnosticoId, _usuarioid);
                }
            }
        }

        /// <summary>
        /// Gives rows created offline (server id 0) the id of the server diagnostic for the same
        /// property. Exceptions are swallowed so the sync goes on.
        /// </summary>
        private void FixDiagnosticoSemId(List<educturmadiagnosticomaisflorestaplantada> listaBd)
        {
            try
            {
                foreach (educturmadiagnosticomaisflorestaplantada diagnosticoBd in listaBd.Where(c => c.educturmadiagnosticomaisflorestaplantadaid == 0))
                {
                    educturmadiagnosticomaisflorestaplantada diagnosticoApi = _listaRestful
                        .FirstOrDefault(c => c.educturmapessoapropriedadeid == diagnosticoBd.educturmapessoapropriedadeid);

                    if (diagnosticoApi != null)
                    {
                        diagnosticoBd.educturmadiagnosticomaisflorestaplantadaid = diagnosticoApi.educturmadiagnosticomaisflorestaplantadaid;
                        _repository.Alterar(diagnosticoBd);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only the most recently audited row per property is kept; the others are logged as JSON and deleted.
        /// </summary>
        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticomaisflorestaplantada> listaBd)
        {
            var listaParaExcluir = listaBd
                .GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaParaExcluir)
            {
                foreach (var diagnostico in grupoPropriedade
                    .OrderByDescending(c => c.auditoriadatahora)
                    .Skip(1)
                )
                {
                    _logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString() + "_" + _programa, diagnostico.ToJson(), _usuarioid);
                    _repository.Excluir(diagnostico.diagnosticomaisflorestaplantadaid);
                    listaBd.Remove(diagnostico);
                }
            }
        }

        /// <summary>
        /// Rows under edit are revalidated and saved, since the import loop skips them.
        /// </summary>
        private void FixValidarPreenchimento(List<educturmadiagnosticomaisflorestaplantada> listaBd)
        {
            foreach (var diagnostico in listaBd.Where(c => c.iseditando))
            {
                new DiagnosticoFlorestasValidacaoService(diagnostico).ValidarGeral();
                _repository.Alterar(diagnostico);
            }
        }
    }
}
