/*
 * Reconciles one user's stored poultry diagnostics with the list received from the app and writes
 * the merged result through the repository. Salvar loads the user's stored records, then runs
 * three repair passes in a fixed order: delete duplicates per property, fill missing shared ids
 * from the app list, and validate and save records still being edited. It then matches each app
 * record to a stored one by the shared id, creating the stored record if absent, and imports app
 * data only into records not being edited.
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
    public class DiagnosticoGranjaPlusAviculturaDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticogranjaplusavicultura>
    {
        /// <summary>
        /// Typed reference to the repository also passed to the base, used for Importar, Excluir
        /// and the record-specific id fields.
        /// </summary>
        DiagnosticoGranjaPlusAviculturaRepository _repository;

        /// <summary>
        /// "AVICULTURA" is the label passed to the base; the duplicate-deletion log marker appends
        /// _programa after an underscore.
        /// </summary>
        public DiagnosticoGranjaPlusAviculturaDoServidorParaAppService(DiagnosticoGranjaPlusAviculturaRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticogranjaplusavicultura> listaRestful,
            int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "AVICULTURA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // ObterTodos returns every record and the filter runs in memory, so listaBd holds only
            // this user's rows.
            List<educturmadiagnosticogranjaplusavicultura> listaBd = _repository.ObterTodos()
                .Where(c => c.usuarioid == _usuarioid)
                .ToList();

            // Duplicates go first so each property has at most one stored record before ids are
            // copied onto records by property.
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (educturmadiagnosticogranjaplusavicultura diagnosticoApi in _listaRestful)
            {
                // SingleOrDefault expects at most one stored record per shared id; two or more
                // would make it throw.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticogranjaplusaviculturaid == diagnosticoApi.educturmadiagnosticogranjaplusaviculturaid);

                if (diagnosticoBd == null)
                {
                    // Only the shared id and property are set here; the content is expected to
                    // arrive through Importar below.
                    diagnosticoBd = new educturmadiagnosticogranjaplusavicultura()
                    {
                        educturmadiagnosticogranjaplusaviculturaid = diagnosticoApi.educturmadiagnosticogranjaplusaviculturaid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBd);
                }

                // Records being edited were already validated and saved by
                // FixValidarPreenchimento, and app data does not overwrite them.
                if (!diagnosticoBd.iseditando)
                {
                    int diagnosticoId = diagnosticoBd.diagnosticogranjaplusaviculuraid;
                    _repository.Importar(diagnosticoApi, diagnosticoId, this._usuarioid);
                }
            }
        }

        private void FixDiagnosticoSemId(List<educturmadiagnosticogranjaplusavicultura> listaBd)
        {
            // Any exception ends the pass silently, leaving the remaining records without ids, and
            // Salvar continues.
            try
            {
                foreach (educturmadiagnosticogranjaplusavicultura diagnosticoBd in listaBd.Where(c => c.educturmadiagnosticogranjaplusaviculturaid == 0))
                {
                    // Takes the first app record for the same property, so a stored record with id
                    // 0 adopts that record's shared id.
                    educturmadiagnosticogranjaplusavicultura diagnosticoApi = _listaRestful
                        .FirstOrDefault(c => c.educturmapessoapropriedadeid == diagnosticoBd.educturmapessoapropriedadeid);

                    if (diagnosticoApi != null)
                    {
                        diagnosticoBd.educturmadiagnosticogranjaplusaviculturaid = diagnosticoApi.educturmadiagnosticogranjaplusaviculturaid;
                        _repository.Alterar(diagnosticoBd);
                    }
                }
            }
            catch (Exception) { }
        }

        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticogranjaplusavicultura> listaBd)
        {
            // ToList fixes the groups before Remove changes listaBd inside the loop.
            var listaParaExcluir = listaBd
                .GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaParaExcluir)
            {
                // Newest auditoriadatahora is kept: records at 10:00, 11:00 and 12:00 leave only
                // the 12:00 one, deleting the other two.
                foreach (var diagnostico in grupoPropriedade
                    .OrderByDescending(c => c.auditoriadatahora)
                    .Skip(1)
                )
                {
                    // Each deleted record is logged as JSON under a marker such as
                    // DiagnosticoExclusaoDeDuplicado_AVICULTURA before removal.
                    this._logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString() + "_" + _programa, diagnostico.ToJson(), _usuarioid);
                    this._repository.Excluir(diagnostico.diagnosticogranjaplusaviculuraid);
                    listaBd.Remove(diagnostico);
                }
            }
        }

        private void FixValidarPreenchimento(List<educturmadiagnosticogranjaplusavicultura> listaBd)
        {
            List<educturmadiagnosticogranjaplusavicultura> listaEditando = listaBd.Where(c => c.iseditando).ToList();
            foreach (var diagnostico in listaEditando)
            {
                var servico = new DiagnosticoAviculturaValidacaoService(diagnostico);
                servico.ValidarGeral();
                // Saves the record after ValidarGeral, whatever the validation changed on it.
                _repository.Alterar(diagnostico);
            }
        }
    }
}
