/*
 * Stores dairy-cattle diagnostics on the device. It lists the ones pending sync and the ones
 * already synced for a user, creates a new empty record, and overwrites a local record with a
 * validated copy from the API.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoLeiteRepository : GenericRepository<educturmadiagnosticoleite>
    {
        public DiagnosticoLeiteRepository(IDatabaseHelper db) : base(db)
        {
        }
        /// <summary>
        /// Deferred TableQuery; the Where filters added below are sent to SQLite as part of the
        /// same query.
        /// </summary>
        public override SQLite.TableQuery<educturmadiagnosticoleite> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticoleite>();
            }
        }


        /// <summary>
        /// Pending means edited, finalized and not yet synced, all for the given user.
        /// </summary>
        public SQLite.TableQuery<educturmadiagnosticoleite> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando && c.isfinalizado && !c.issincronizado);
        }

        public SQLite.TableQuery<educturmadiagnosticoleite> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Does not check iseditando, so every finalized and synced record of the user matches.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado && c.issincronizado);
        }

        /// <summary>
        /// Inserts only the header row with the property and user ids; no child rows are created
        /// for this kind of diagnostic.
        /// </summary>
        public educturmadiagnosticoleite Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnosticopadrao = new educturmadiagnosticoleite()
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };
            Incluir(diagnosticopadrao);

            return diagnosticopadrao;
        }
        /// <summary>
        /// The API object is given the local id and user before validation, so it is checked and
        /// then saved over the existing row that has that id.
        /// </summary>
        public void Importar(educturmadiagnosticoleite diagnosticoApi, int iddodiagnostico, int usuarioid)
        {
            diagnosticoApi.diagnosticoleiteid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioid;

            new DiagnosticoBovinoculturaLeiteValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
