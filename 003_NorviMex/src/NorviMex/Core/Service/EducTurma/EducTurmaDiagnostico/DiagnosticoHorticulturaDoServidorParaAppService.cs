/*
 * Reconciles one user's stored horticulture diagnostics with the app's list and saves the outcome
 * through the repository. Salvar loads this user's stored records, removes per-property
 * duplicates, assigns missing shared ids from the app list and validates records under edit, in
 * that order. It then walks the app list, finds or creates the stored record with the same shared
 * id, and imports app data only into records that are not being edited.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico
{
    public class DiagnosticoHorticulturaDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticohorticultura>
    {
        /// <summary>
        /// Typed repository also given to the base, used for Importar, Excluir and the horticulture
        /// id fields.
        /// </summary>
        DiagnosticoHorticulturaRepository _repository;

        /// <summary>
        /// "HORTICULTURA" is given to the base as the label that the duplicate-deletion log marker
        /// appends.
        /// </summary>
        public DiagnosticoHorticulturaDoServidorParaAppService(DiagnosticoHorticulturaRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticohorticultura> listaRestful,
            int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "HORTICULTURA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Full table read, narrowed in memory to the current user.
            List<educturmadiagnosticohorticultura> listaBd = _repository.ObterTodos()
                .Where(c => c.usuarioid == _usuarioid)
                .ToList();

            // Deduplication precedes id filling, so the id copied for a property lands on one
            // stored record only.
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (educturmadiagnosticohorticultura diagnosticoApi in _listaRestful)
            {
                // Relies on the shared id being unique among the stored records; duplicates would
                // make SingleOrDefault throw.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticohorticulturaid == diagnosticoApi.educturmadiagnosticohorticulturaid);

                if (diagnosticoBd == null)
                {
                    // Created with only the shared id and property; Importar fills the rest.
                    diagnosticoBd = new educturmadiagnosticohorticultura()
                    {
                        educturmadiagnosticohorticulturaid = diagnosticoApi.educturmadiagnosticohorticulturaid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBd);
                }

                // Editing records keep their local data; FixValidarPreenchimento has already saved
                // them.
                if (!diagnosticoBd.iseditando)
                {
                    int diagnosticoId = diagnosticoBd.diagnosticohorticulturaid;
                    _repository.Importar(diagnosticoApi, diagnosticoId, this._usuarioid);
                }
            }
        }

        private void FixDiagnosticoSemId(List<educturmadiagnosticohorticultura> listaBd)
        {
            // Exceptions are caught and ignored, so a failure here never stops Salvar.
            try
            {
                foreach (educturmadiagnosticohorticultura diagnosticoBd in listaBd.Where(c => c.educturmadiagnosticohorticulturaid == 0))
                {
                    // Matches by property, taking the first app record found, and copies its
                    // shared id onto the zero-id stored record.
                    educturmadiagnosticohorticultura diagnosticoApi = _listaRestful
                        .FirstOrDefault(c => c.educturmapessoapropriedadeid == diagnosticoBd.educturmapessoapropriedadeid);

                    if (diagnosticoApi != null)
                    {
                        diagnosticoBd.educturmadiagnosticohorticulturaid = diagnosticoApi.educturmadiagnosticohorticulturaid;
                        _repository.Alterar(diagnosticoBd);
                    }
                }
            }
            catch (Exception) { }
        }

        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticohorticultura> listaBd)
        {
            // Groups with more than one record per property are collected into a list before any
            // removal from listaBd.
            var listaParaExcluir = listaBd
                .GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaParaExcluir)
            {
                // Example: two records for one property at 08:00 and 09:30 keep the 09:30 one; the
                // 08:00 one is deleted.
                foreach (var diagnostico in grupoPropriedade
                    .OrderByDescending(c => c.auditoriadatahora)
                    .Skip(1)
                )
                {
                    // Logs the deleted record as JSON with the marker
                    // DiagnosticoExclusaoDeDuplicado_HORTICULTURA.
                    this._logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString() + "_" + _programa, diagnostico.ToJson(), _usuarioid);
                    this._repository.Excluir(diagnostico.diagnosticohorticulturaid);
                    listaBd.Remove(diagnostico);
                }
            }
        }

        private void FixValidarPreenchimento(List<educturmadiagnosticohorticultura> listaBd)
        {
            List<educturmadiagnosticohorticultura> listaEditando = listaBd.Where(c => c.iseditando).ToList();
            foreach (var diagnostico in listaEditando)
            {
                var servico = new DiagnosticoHorticulturaValidacaoService(diagnostico);
                servico.ValidarGeral();
                // Persists each editing record after its general validation.
                _repository.Alterar(diagnostico);
            }
        }
    }
}
