/*
 * Merges the server's sheep-farming diagnostics into the current user's local table. Salvar loads
 * that user's local rows, then runs three repairs in order. It drops duplicate rows per property,
 * copies missing server ids from the server list by property, and validates rows under local edit.
 * It then matches each server diagnostic to a local row by server id and creates a stub row when
 * none exists. It imports the server data unless that local row is being edited. The repairs run
 * first, so the matching loop sees one row per property and linked ids where the server has them.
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
    public class DiagnosticoOvinoculturaDoServidorParaAppService : GenericoDiagnosticoDoServidorParaAppService<educturmadiagnosticoovinocultura>
    {
        private DiagnosticoOvinoculturaRepository _repository;

        public DiagnosticoOvinoculturaDoServidorParaAppService(DiagnosticoOvinoculturaRepository repository,
            LogRepository logRepository,
            IList<educturmadiagnosticoovinocultura> listaRestful, int usuarioid)
            : base(repository, logRepository, listaRestful, usuarioid, "OVINOCULTURA")
        {
            _repository = repository;
        }

        public void Salvar()
        {
            // Only rows of _usuarioid are read and changed; other users' local rows stay as they
            // are.
            var listaBd = _repository.ObterTodos().Where(c => c.usuarioid == _usuarioid).ToList();

            FixExcluirDiagnosticoDuplicado(listaBd);
            FixDiagnosticoSemId(listaBd);
            FixValidarPreenchimento(listaBd);

            foreach (var diagnosticoApi in _listaRestful)
            {
                // SingleOrDefault throws if two local rows carry the same server id.
                var diagnosticoBd = listaBd.SingleOrDefault(c => c.educturmadiagnosticoovinoculturaid == diagnosticoApi.educturmadiagnosticoovinoculturaid);

                if (diagnosticoBd == null)
                {
                    // The stub holds only the server id and the property id; Importar below fills
                    // in the rest.
                    diagnosticoBd = new educturmadiagnosticoovinocultura
                        {
                            educturmadiagnosticoovinoculturaid = diagnosticoApi.educturmadiagnosticoovinoculturaid,
                            educturmapessoapropriedadeid = diagnosticoApi.educturmapessoapropriedadeid
                        };

                    _repository.Incluir(diagnosticoBd);
                }

                // Rows under local edit are never overwritten by server data. Importar gets the
                // local key read from the row, which for a new stub is whatever it holds after
                // Incluir.
                if (!diagnosticoBd.iseditando)
                {
                    var id = diagnosticoBd.diagnosticoovinoculturaid;
                    _repository.Importar(diagnosticoApi, id, _usuarioid);
                }
            }
        }
        
        
        private void FixDiagnosticoSemId(List<educturmadiagnosticoovinocultura> listaBd)
        {
            try
            {
                // A server id of 0 marks a row never linked to the server; it takes the id of the
                // first server diagnostic for the same property. Any exception ends this step
                // quietly, and Salvar goes on.
                foreach (var item in listaBd.Where(c => c.educturmadiagnosticoovinoculturaid == 0))
                {
                    var diagnostico = _listaRestful.FirstOrDefault(c => c.educturmapessoapropriedadeid == item.educturmapessoapropriedadeid);

                    if (diagnostico != null)
                    {
                        item.educturmadiagnosticoovinoculturaid = diagnostico.educturmadiagnosticoovinoculturaid;
                        _repository.Alterar(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void FixExcluirDiagnosticoDuplicado(List<educturmadiagnosticoovinocultura> listaBd)
        {
            var listaRepetidaPorPropriedade = listaBd.GroupBy(c => c.educturmapessoapropriedadeid)
                .Where(c => c.Count() > 1)
                .ToList();

            foreach (var grupoPropriedade in listaRepetidaPorPropriedade)
            {
                // Sorting by server id in descending order keeps the highest id. For example, ids
                // 9, 5 and 0 on one property keep 9 and delete 5 and 0, so an unlinked row loses
                // to a linked one.
                var registrosParaExcluir = grupoPropriedade.OrderByDescending(c => c.educturmadiagnosticoovinoculturaid).Skip(1);

                foreach (var x in registrosParaExcluir)
                {
                    _logRepository.Incluir($"{LogRepository.MarcadorEnum.DiagnosticoExclusaoDeDuplicado.ToString()}_{_programa}", x.ToJson(), _usuarioid);
                    // Deletion uses the local key, not the server id, so unlinked rows with server
                    // id 0 are removed one by one.
                    _repository.Excluir(x.diagnosticoovinoculturaid);
                    // Taking the row out of listaBd keeps the later steps and the matching loop
                    // from touching deleted rows.
                    listaBd.Remove(x);
                }
            }
        }

        private void FixValidarPreenchimento(List<educturmadiagnosticoovinocultura> listaBd)
        {
            // Only rows flagged iseditando are validated and saved back.
            foreach (var item in listaBd.Where(c => c.iseditando))
            {
                new DiagnosticoOvinoculturaValidacaoService(item).ValidarGeral();
                _repository.Alterar(item);
            }
        }
    }
}
