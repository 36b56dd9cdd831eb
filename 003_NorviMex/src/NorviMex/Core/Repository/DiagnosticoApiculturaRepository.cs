/*
 * Keeps apiculture diagnostics in the local SQLite table. A row is created empty by Iniciar, found
 * by sync state through the two per-user queries, and replaced by a validated server copy through
 * Importar.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoApiculturaRepository : GenericRepository<educturmadiagnosticoapicultura>
    {
        public DiagnosticoApiculturaRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticoapicultura> ObterTodos()
        {
            // Only building the query happens under the lock. The caller's enumeration of the
            // TableQuery runs after the lock is released.
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticoapicultura>();
            }
        }

        /// <summary>
        /// Only the enrollment and user ids are set before Incluir. The caller gets back the
        /// inserted object itself.
        /// </summary>
        public educturmadiagnosticoapicultura Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnostico = new educturmadiagnosticoapicultura
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };

            Incluir(diagnostico);

            return diagnostico;
        }

        public TableQuery<educturmadiagnosticoapicultura> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // Pending needs iseditando and isfinalizado both true and issincronizado false. If any
            // one of them differs, the row is skipped.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando == true && c.isfinalizado == true && c.issincronizado == false);
        }

        public TableQuery<educturmadiagnosticoapicultura> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Unlike the pending query, iseditando is not checked here, so every finished and
            // synced row of the user matches.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado == true && c.issincronizado == true);
        }

        /// <summary>
        /// The server object gets the local key and user before validation. That way Alterar
        /// updates diagnosticoapiculturaid iddodiagnostico rather than the key the server sent.
        /// </summary>
        public void Importar(educturmadiagnosticoapicultura diagnosticoApi, int iddodiagnostico, int usuarioId)
        {
            diagnosticoApi.diagnosticoapiculturaid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioId;

            new DiagnosticoApiculturaValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
