/*
 * Merges the agroindustry diagnostics passed to the constructor into the current user's local
 * rows. Salvar loads those rows once and runs three cleanup steps on that one list, in order:
 * duplicate removal, filling of missing shared ids, and revalidation of rows being edited. It then
 * matches each incoming item to a local row by shared id. Unmatched items get a new local row, and
 * any row not being edited is overwritten through Importar. The cleanup steps change the shared
 * list, so each later step and the final loop see the pruned rows.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using GARSAREL.Framework.Util.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico
{
    public class DiagnosticoAgroindustriaDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticoagroindustria>
    {
        DiagnosticoAgroindustriaRepository _repository;
        public DiagnosticoAgroindustriaDoServidorParaAppService(DiagnosticoAgroindustriaRepository repository, LogRepository logRepository, IList<educturmadiagnosticoagroindustria> listaRestful, int usuarioid) : base(repository, logRepository, listaRestful, usuarioid, "AGROINDUSTRIA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Duplicates are removed first so that the id fill and the lookup below see one row
            // per property.
            var listaBd = _repository.ObterTodos().Where(c => c.usuarioid == _usuarioid).ToList();
            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);
            foreach (var diagnosticoApi in _listaRestful)
            {
                // Matching uses the shared diagnostic id, not the local key, and SingleOrDefault
                // throws if two local rows carry the same id.
                var diagnosticoBanco = listaBd.SingleOrDefault(c => c.educturmadiagnosticoagroindustriaid == diagnosticoApi.educturmadiagnosticoagroindustriaid);
                if (diagnosticoBanco == null)
                {
                    // The new row starts with only the two ids, and its other data comes from
                    // Importar below when the row is not being edited.
                    diagnosticoBanco = new educturmadiagnosticoagroindustria
                    {
                        educturmadiagnosticoagroindustriaid = diagnosticoApi.educturmadiagnosticoagroindustriaid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };
                    _repository.Incluir(diagnosticoBanco);
                }
                // Rows the user is editing locally are skipped, so incoming data never overwrites
                // them; Importar receives the local key so it writes into this row.
                if (!diagnosticoBanco.iseditando)
                {
                    int idBanco = diagnosticoBanco.diagnosticoagroindustriaid;
                    _repository.Importar(diagnosticoApi, idBanco, _usuarioid);
                }
            }
        }

        /// <summary>
        /// Rows with id 0 take the id of the first incoming item for the same property and are
        /// saved, while rows with no match keep 0. Any exception is swallowed, which leaves the
        /// remaining rows unfixed but lets Salvar continue.
        /// </summary>
        private void FixDiagnosticoSemId(List<educturmadiagnosticoagroindustria> listaBd)
        {
            try
            {
                foreach (var item in listaBd.Where(c => c.educturmadiagnosticoagroindustriaid == 0))
                {
                    educturmadiagnosticoagroindustria diagnosticoApi = _listaRestful.FirstOrDefault(c => c.educturmapessoapropriedadeid == item.educturmapessoapropriedadeid);
                    if (diagnosticoApi != null)
                    {
                        item.educturmadiagnosticoagroindustriaid = diagnosticoApi.educturmadiagnosticoagroindustriaid;
                        _repository.Alterar(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For each property with several rows, every row but the newest is logged as JSON and
        /// deleted. If three rows are stamped 10:00, 11:00 and 12:00, the 12:00 row stays and the
        /// other two go. Exceptions are swallowed, and deletions made before a failure remain.
        /// </summary>
        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticoagroindustria> listaBd)
        {
            try
            {
                var listaduplicados = listaBd.GroupBy(c => c.educturmapessoapropriedadeid)
                     .Where(c => c.Count() > 1)
                     .ToList();
                foreach (var duplicado in listaduplicados)
                {
                    var listaparaexcluir = duplicado.OrderByDescending(c => c.auditoriadatahora).Skip(1);
                    foreach (var x in listaparaexcluir)
                    {
                        _logRepository.Incluir(LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado + "_" + this._programa, x.ToJson(), _usuarioid);
                        // Deletion is by local key, and the row leaves listaBd for the later steps.
                        _repository.Excluir(x.diagnosticoagroindustriaid);
                        listaBd.Remove(x);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// No try/catch here, so an exception from validation or saving stops Salvar before any
        /// import. The validator works on the row object, then Alterar stores it.
        /// </summary>
        private void FixValidarPreenchimento(List<educturmadiagnosticoagroindustria> listaBd)
        {
            foreach (var diagnosticoAgroindustria in listaBd.Where(c => c.iseditando))
            {
                new NorviMex.Core.Service.EducTurma.Validacao.DiagnosticoAgroindustriaValidacaoService(diagnosticoAgroindustria).ValidarGeral();
                _repository.Alterar(diagnosticoAgroindustria);
            }
        }
    }
}
