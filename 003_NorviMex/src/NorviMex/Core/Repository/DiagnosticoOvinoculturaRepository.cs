/*
 * Stores sheep-farming diagnostics on the device, with the same flow as the other diagnostic
 * repositories. Iniciar inserts a blank record, two queries split the user's finalized records by
 * sync state, and Importar validates an API copy before updating.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoOvinoculturaRepository : GenericRepository<educturmadiagnosticoovinocultura>
    {
        public DiagnosticoOvinoculturaRepository(IDatabaseHelper db) : base(db)
        {
        }

        /// <summary>
        /// Deferred TableQuery, which the filter methods below extend before it runs.
        /// </summary>
        public override SQLite.TableQuery<educturmadiagnosticoovinocultura> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticoovinocultura>();
            }
        }

        /// <summary>
        /// Inserts a record that carries only the property and user ids.
        /// </summary>
        public educturmadiagnosticoovinocultura Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnosticopadrao = new educturmadiagnosticoovinocultura()
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };
            Incluir(diagnosticopadrao);

            return diagnosticopadrao;
        }

        public SQLite.TableQuery<educturmadiagnosticoovinocultura> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // Example: a finalized record being edited with issincronizado false is returned; the
            // same record with issincronizado true is not.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando && c.isfinalizado && !c.issincronizado);
        }

        public SQLite.TableQuery<educturmadiagnosticoovinocultura> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Does not check iseditando; a record only needs to be finalized and synced for this
            // user.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado && c.issincronizado);
        }

        /// <summary>
        /// Overwrites the incoming object's id and user with local values before validation, so the
        /// update targets the local row.
        /// </summary>
        public void Importar(educturmadiagnosticoovinocultura diagnosticoApi, int iddodiagnostico, int usuarioId)
        {
            diagnosticoApi.diagnosticoovinoculturaid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioId;

            new DiagnosticoOvinoculturaValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
