/*
 * Merges the property list received from the server into one user's local properties. Server rows
 * are inserted or overwritten locally, local rows missing from the server are deactivated, and
 * duplicate local rows that share a server id are removed. The local snapshot is loaded once in
 * the constructor, filtered by user id, and every later step compares against that snapshot
 * instead of reading the repository again. Salvar runs the steps in that order and turns an
 * escaping exception into false.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Repository;
using BraviTro.ModelData.DTO.EducTurma;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Service
{
    public class PropriedadeSincronizarDoServidorParaAppService
    {
        private readonly PropriedadeRepository _propriedadeRepository;
        private readonly int _usuarioid;

        private List<EducTurmaPessoaPropriedadeDTO> _listaPropriedadesDoRestful;
        private List<Propriedade> _propriedadesNoSqLite;

        public PropriedadeSincronizarDoServidorParaAppService(PropriedadeRepository propriedadeRepository,
            List<EducTurmaPessoaPropriedadeDTO> listaPropriedadesDoRestful, int usuarioid)
        {
            _propriedadeRepository = propriedadeRepository;
            _usuarioid = usuarioid;
            // This snapshot is taken at construction. Rows that SalvarNovos inserts later are not
            // part of it, so in this run they are neither deactivated nor counted as duplicates.
            _propriedadesNoSqLite = propriedadeRepository.ObterTodos().Where(c => c.usuarioid == _usuarioid).ToList();
            _listaPropriedadesDoRestful = listaPropriedadesDoRestful;
        }

        private List<Propriedade> MontaListaParaDesativarQuandoNaoExisteMaisNoRest()
        {
            // Any local row whose server id no longer appears in the server list is selected.
            return _propriedadesNoSqLite.Where(c => !_listaPropriedadesDoRestful.Any(x => x.educturmapessoapropriedadeid == c.educturmapessoapropriedadeid)
            ).ToList();
        }

        private void SalvarNovos()
        {
            try
            {
                foreach (var item in _listaPropriedadesDoRestful)
                {
                    // Each server row is rebuilt as a new Propriedade, so an update replaces the
                    // local row's fields with the server values instead of merging them.
                    var propriedadeNova = new Propriedade(item, _usuarioid);

                    // When several local rows share the server id, the first one in the snapshot
                    // supplies the local key that gets overwritten.
                    var registroLocal = _propriedadesNoSqLite.FirstOrDefault(c => c.educturmapessoapropriedadeid == item.educturmapessoapropriedadeid);
                    if (registroLocal == null)
                    {
                        _propriedadeRepository.Incluir(propriedadeNova);
                        continue;
                    }

                    // Copying the local primary key onto the new object is what makes Alterar
                    // update the existing row instead of adding another.
                    propriedadeNova.propriedadeid = registroLocal.propriedadeid;
                    _propriedadeRepository.Alterar(propriedadeNova);
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void DesativarQuandoNaoExisteMaisNoRest()
        {
            try
            {
                var propriedadeToDelete = MontaListaParaDesativarQuandoNaoExisteMaisNoRest();
                if (propriedadeToDelete.Any())
                {
                    foreach (var item in propriedadeToDelete)
                    {
                        // Rows are deactivated, not deleted, so they stay in the local store.
                        item.isativo = false;
                        _propriedadeRepository.Alterar(item);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns false only if an exception escapes. A failed insert or update propagates and
        /// yields false; errors while deactivating rows are still swallowed.
        /// </summary>
        public bool Salvar()
        {
            try
            {
                // A null server list skips both merging and deactivation, but duplicate cleanup
                // still runs.
                if (_listaPropriedadesDoRestful != null)
                {
                    SalvarNovos();
                    DesativarQuandoNaoExisteMaisNoRest();
                }

                FixPropriedadesDuplicadas();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        private void FixPropriedadesDuplicadas()
        {
            // For each server id held by more than one local row, only the row with the largest
            // local key is picked for deletion. For example, rows 3, 9 and 12 sharing one server
            // id yield only 12, so 3 and 9 remain.
            var chosenPropriedadeToBeDeleted = _propriedadesNoSqLite
                    .GroupBy(c => c.educturmapessoapropriedadeid)
                    .Where(c => c.Count() > 1)
                    .Select(c => c.Max(d => d.propriedadeid))
                    .ToList();

            _propriedadeRepository.Excluir(chosenPropriedadeToBeDeleted);
        }
    }
}
