/*
 * Merges the server's fish-farming diagnostics into the current user's local table. Salvar first
 * repairs the local rows: it removes duplicates per property, gives unlinked rows the server id of
 * a server diagnostic for the same property, and validates rows being edited. Then each server
 * diagnostic is matched to a local row by server id. A stub row is inserted when there is no
 * match, and the server data is imported into every matched or new row not under local edit.
 * Running the repairs first means the matching loop works on one row per property, with server ids
 * filled in where possible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.Util.Extensions;

namespace NorviMex.Core.Service.EducTurma.EducTurmaDiagnostico
{
    public class DiagnosticoPisciculturaDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticopiscicultura>
    {
        private DiagnosticoPisciculturaRepository _repository;

        public DiagnosticoPisciculturaDoServidorParaAppService(DiagnosticoPisciculturaRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticopiscicultura> listaRestful, int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "PISCICULTURA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Filters to _usuarioid, so another user's local diagnostics are never merged, deleted
            // or validated.
            var listaBd = _repository.ObterTodos().Where(c => c.usuarioid == _usuarioid).ToList();

            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (var diagnosticoApi in _listaRestful)
            {
                // SingleOrDefault throws if two local rows share this server id.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticopisciculturaid == diagnosticoApi.educturmadiagnosticopisciculturaid);

                if (diagnosticoBd == null)
                {
                    // A new stub carries only the server id and the property id until Importar
                    // fills it in.
                    diagnosticoBd = new educturmadiagnosticopiscicultura
                    {
                        educturmadiagnosticopisciculturaid = diagnosticoApi.educturmadiagnosticopisciculturaid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };

                    _repository.Incluir(diagnosticoBd);
                }

                // Rows with iseditando set keep their local content, so the user's unsent changes
                // survive the merge.
                if (!diagnosticoBd.iseditando)
                {
                    var id = diagnosticoBd.diagnosticopisciculturaid;
                    // The local key tells Importar which row to overwrite with the server data.
                    _repository.Importar(diagnosticoApi, id, _usuarioid);
                }
            }
        }

        private void FixDiagnosticoSemId(List<educturmadiagnosticopiscicultura> listaBd)
        {
            try
            {
                // An unlinked row, one with server id 0, is matched by property to the first
                // server diagnostic and saved with its id. Any exception quietly ends the step,
                // and Salvar continues.
                foreach (var item in listaBd.Where(c => c.educturmadiagnosticopisciculturaid == 0))
                {
                    var diagnostico = _listaRestful.FirstOrDefault(c => c.educturmapessoapropriedadeid == item.educturmapessoapropriedadeid);

                    if (diagnostico != null)
                    {
                        item.educturmadiagnosticopisciculturaid = diagnostico.educturmadiagnosticopisciculturaid;
                        _repository.Alterar(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Per property, the newest row by audit timestamp is kept. Each older row is written to
        /// the log as JSON, then deleted by its local key.
        /// </summary>
        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticopiscicultura> listaBd)
        {
            var listaRepetidaPorPropriedade = listaBd.GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaRepetidaPorPropriedade)
            {
                // For example, rows for one property stamped 09:00, 10:00 and 11:00 keep the 11:00
                // row and delete the other two.
                var registrosParaExcluir = grupoPropriedade.OrderByDescending(c => c.auditoriadatahora).Skip(1);

                foreach (var x in registrosParaExcluir)
                {
                    _logRepository.Incluir($"{LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString()}_{_programa}", x.ToJson(), _usuarioid);
                    _repository.Excluir(x.diagnosticopisciculturaid);
                    // Removing the deleted row from listaBd keeps it out of the id repair,
                    // validation and matching that follow.
                    listaBd.Remove(x);
                }
            }
        }

        private void FixValidarPreenchimento(List<educturmadiagnosticopiscicultura> listaBd)
        {
            // Only rows under edit are validated and then written back.
            foreach (var item in listaBd.Where(c => c.iseditando))
            {
                new DiagnosticoPisciculturaValidacaoService(item).ValidarGeral();
                _repository.Alterar(item);
            }
        }
    }
}
