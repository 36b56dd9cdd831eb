/*
 * Reads and deletes stored property records, and turns the programs linked to one
 * educturmapessoapropriedadeid into the diagnosis menu items.
 */
using NorviMex.Core.Models;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class PropriedadeRepository : GenericRepository<Propriedade>
    {
         public PropriedadeRepository(IDatabaseHelper db) : base(db) { }

         public override SQLite.TableQuery<Propriedade> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<Propriedade>();
            }

        }

        /// <summary>
        /// Deletes ids one at a time through the inherited Excluir; an empty list does nothing.
        /// </summary>
        public void Excluir(List<int> listaExcluir)
        {
            foreach(var id in listaExcluir)
            {
                this.Excluir(id);
            }
        }

        /// <summary>
        /// Program names are loaded, stripped of every "ATEG - " occurrence and deduplicated, so
        /// "ATEG - LEITE" and "LEITE" yield a single LEITE item. The standard diagnosis is then put
        /// first. The cattle follow-up entry is appended last when any description contains
        /// BOVINOCULTURA DE CORTE. With no matching records the result is just the standard item.
        /// </summary>
        public List<AppMenuItem> ObterProgramasParaDiagnostico(int educturmapessoapropriedadeid)
        {
            var retorno = ObterTodos()
                .Where(c => c.educturmapessoapropriedadeid == educturmapessoapropriedadeid)
                .ToList()
                .Select(c => c.programa)
                .ToList()
                .Select(c => c.Replace("ATEG - ", ""))
                .Distinct()
                .Select(c => new AppMenuItem
                {
                    Titulo = "DIAGNÓSTICO ESPECÍFICO",
                    Descricao = c
                })
                .ToList();

            retorno.Insert(0, new AppMenuItem
            {
                Titulo = "DIAGNÓSTICO PADRÃO",
                Descricao = "DIAGNÓSTICO PADRÃO"
            });
            
            if (retorno.Any(c=>c.Descricao.Contains("BOVINOCULTURA DE CORTE")))
                retorno.Add(new AppMenuItem
                {
                    Titulo = "ACOMPANHAMENTO",
                    Descricao = "ACOMPANHAMENTO BOVINOCULTURA DE CORTE"
                });
                 
            return retorno;
        }
    }
}
