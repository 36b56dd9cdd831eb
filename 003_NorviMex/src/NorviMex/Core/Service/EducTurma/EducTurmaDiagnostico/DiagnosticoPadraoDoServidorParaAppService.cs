/*
 * Merges the server's standard diagnostics into the current user's local table. Salvar loads that
 * user's local rows, deletes duplicates per property keeping the newest by audit time, links rows
 * without a server id through their property, and validates rows under local edit. Each server
 * diagnostic is then matched to a local row by server id, or a stub row is created for it. It is
 * imported unless the local row is flagged as being edited.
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
    public class DiagnosticoPadraoDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnostico>
    {
        private DiagnosticoPadraoRepository _repository;

        public DiagnosticoPadraoDoServidorParaAppService(DiagnosticoPadraoRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnostico> listaRestful, int usuarioid) 
            : base(repository, logRepository, listaRestful, usuarioid, "PADRAO")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Only the current user's rows take part; other users' rows are left alone.
            var listaBd = _repository.ObterTodos().Where(c => c.usuarioid == _usuarioid).ToList();

            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (var diagnosticoApi in _listaRestful)
            {
                // FirstOrDefault takes the first local row with this server id, so two rows
                // sharing a server id do not throw here.
                var diagnosticoBd = listaBd.FirstOrDefault(c => c.educturmadiagnosticoid == diagnosticoApi.educturmadiagnosticoid);

                if (diagnosticoBd == null)
                {
                    diagnosticoBd = new educturmadiagnostico
                    {
                        educturmadiagnosticoid = diagnosticoApi.educturmadiagnosticoid,
                        educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                    };

                    _repository.Incluir(diagnosticoBd);
                }

                // Local edits win: a row with iseditando set keeps its content and gets no server
                // data.
                if (!diagnosticoBd.iseditando)
                {
                    var id = diagnosticoBd.diagnosticopadraoid;
                    // The local key is passed so Importar writes into this row rather than adding
                    // another.
                    _repository.Importar(diagnosticoApi, id, _usuarioid);
                }
            }
        }

        private void FixDiagnosticoSemId(List<educturmadiagnostico> listaBd)
        {
            try
            {
                // Rows with server id 0 take the id of the first server diagnostic with the same
                // property. An exception silently ends this step without undoing links already
                // saved.
                foreach (var item in listaBd.Where(c => c.educturmadiagnosticoid == 0))
                {
                    var diagnostico = _listaRestful.FirstOrDefault(c => c.educturmapessoapropriedadeid == item.educturmapessoapropriedadeid);

                    if (diagnostico != null)
                    {
                        item.educturmadiagnosticoid = diagnostico.educturmadiagnosticoid;
                        _repository.Alterar(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnostico> listaBd)
        {
            var listaRepetidaPorPropriedade = listaBd.GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaRepetidaPorPropriedade)
            {
                // The newest audit timestamp wins. Rows stamped 10:00 and 11:00 for one property
                // keep the 11:00 row and delete the other, whatever their server ids.
                var registrosParaExcluir = grupoPropriedade.OrderByDescending(c => c.auditoriadatahora).Skip(1);

                foreach (var x in registrosParaExcluir)
                {
                    // Each deleted row is logged as JSON under a marker ending in the program
                    // label, before it is deleted.
                    _logRepository.Incluir($"{LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString()}_{_programa}", x.ToJson(), _usuarioid);
                    _repository.Excluir(x.diagnosticopadraoid);
                    // Removing the row from listaBd stops the id repair, validation and matching
                    // steps from seeing it.
                    listaBd.Remove(x);
                }
            }
        }

        private void FixValidarPreenchimento(List<educturmadiagnostico> listaBd)
        {
            // Rows under edit are validated and saved here because the import loop skips them.
            foreach (var item in listaBd.Where(c => c.iseditando))
            {
                new DiagnosticoPadraoValidacaoService(item).ValidarGeral();
                _repository.Alterar(item);
            }
        }
    }
}
