/*
 * Reconciles one user's stored swine diagnostics with the list sent from the app, persisting
 * through the repository. Salvar reads the user's stored records and, in order, deletes duplicates
 * per property, copies missing shared ids from the app list, and validates and saves records under
 * edit. Afterwards each app record is paired with a stored one by the shared id, a stored record
 * is created when none matches, and app data is imported only where the stored record is not being
 * edited.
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
    public class DiagnosticoGranjaPlusSuinoculturaDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticogranjaplussuinocultura>
    {
        /// <summary>
        /// Typed reference to the same repository handed to the base, needed for Importar, Excluir
        /// and the swine-specific id fields.
        /// </summary>
        DiagnosticoGranjaPlusSuinoculturaRepository _repository;

        /// <summary>
        /// The base receives "SUINOCULTURA" as its label, which appears after the underscore in the
        /// duplicate-deletion log marker.
        /// </summary>
        public DiagnosticoGranjaPlusSuinoculturaDoServidorParaAppService(DiagnosticoGranjaPlusSuinoculturaRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticogranjaplussuinocultura> listaRestful,
            int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "SUINOCULTURA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // All records are fetched and then filtered in memory by _usuarioid, so later passes
            // see only this user's data.
            List<educturmadiagnosticogranjaplussuinocultura> listaBd = _repository.ObterTodos()
                .Where(c => c.usuarioid == _usuarioid)
                .ToList();

            // Order matters: removing duplicates first lets the id-filling pass give each
            // property's shared id to a single stored record.
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (educturmadiagnosticogranjaplussuinocultura diagnosticoApi in _listaRestful)
            {
                // At most one stored record may carry a given shared id, otherwise SingleOrDefault
                // throws.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticogranjaplussuinoculturaid == diagnosticoApi.educturmadiagnosticogranjaplussuinoculturaid);

                if (diagnosticoBd == null)
                {
                    // The new record carries only the shared id and property; its other data comes
                    // from Importar in the next step.
                    diagnosticoBd = new educturmadiagnosticogranjaplussuinocultura()
                    {
                        educturmadiagnosticogranjaplussuinoculturaid = diagnosticoApi.educturmadiagnosticogranjaplussuinoculturaid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBd);
                }

                // Edited records are left as the user has them; only non-editing records take the
                // app's data.
                if (!diagnosticoBd.iseditando)
                {
                    int diagnosticoId = diagnosticoBd.diagnosticogranjaplussuinoculturaid;
                    _repository.Importar(diagnosticoApi, diagnosticoId, this._usuarioid);
                }
            }
        }

        private void FixDiagnosticoSemId(List<educturmadiagnosticogranjaplussuinocultura> listaBd)
        {
            // A failure anywhere in this loop is swallowed, so some zero-id records may stay
            // unfixed while Salvar proceeds.
            try
            {
                foreach (educturmadiagnosticogranjaplussuinocultura diagnosticoBd in listaBd.Where(c => c.educturmadiagnosticogranjaplussuinoculturaid == 0))
                {
                    // The first app record with a matching property supplies the id, e.g. stored
                    // id 0 for property 7 takes the id of the app's first property-7 record.
                    educturmadiagnosticogranjaplussuinocultura diagnosticoApi = _listaRestful
                        .FirstOrDefault(c => c.educturmapessoapropriedadeid == diagnosticoBd.educturmapessoapropriedadeid);

                    if (diagnosticoApi != null)
                    {
                        diagnosticoBd.educturmadiagnosticogranjaplussuinoculturaid = diagnosticoApi.educturmadiagnosticogranjaplussuinoculturaid;
                        _repository.Alterar(diagnosticoBd);
                    }
                }
            }
            catch (Exception) { }
        }

        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticogranjaplussuinocultura> listaBd)
        {
            // Materialised with ToList so the grouping is complete before listaBd is modified
            // below.
            var listaParaExcluir = listaBd
                .GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaParaExcluir)
            {
                // Sorting by auditoriadatahora descending and skipping one keeps the most recently
                // audited record of each property.
                foreach (var diagnostico in grupoPropriedade
                    .OrderByDescending(c => c.auditoriadatahora)
                    .Skip(1)
                )
                {
                    // The record's JSON is written to the log, tagged
                    // DiagnosticoExclusaoDeDuplicado_SUINOCULTURA, before it is deleted.
                    this._logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString() + "_" + _programa, diagnostico.ToJson(), _usuarioid);
                    this._repository.Excluir(diagnostico.diagnosticogranjaplussuinoculturaid);
                    listaBd.Remove(diagnostico);
                }
            }
        }

        private void FixValidarPreenchimento(List<educturmadiagnosticogranjaplussuinocultura> listaBd)
        {
            // Copies the editing records to a new list, so validation and saving do not depend on
            // later changes to listaBd.
            List<educturmadiagnosticogranjaplussuinocultura> listaEditando = listaBd.Where(c => c.iseditando).ToList();
            foreach (var diagnostico in listaEditando)
            {
                var servico = new DiagnosticoSuinoculturaValidacaoService(diagnostico);
                servico.ValidarGeral();
                _repository.Alterar(diagnostico);
            }
        }
    }
}
