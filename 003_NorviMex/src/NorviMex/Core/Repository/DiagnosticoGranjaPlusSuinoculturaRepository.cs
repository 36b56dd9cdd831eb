/*
 * Stores swine diagnostics locally. A row starts as a blank record from Iniciar. The two per-user
 * queries split rows by sync state, and Importar overwrites a local row with a validated server
 * copy.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoGranjaPlusSuinoculturaRepository : GenericRepository<educturmadiagnosticogranjaplussuinocultura>
    {
        public DiagnosticoGranjaPlusSuinoculturaRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticogranjaplussuinocultura> ObterTodos()
        {
            // The lock spans only creating the TableQuery. Enumeration by the caller reads the
            // table afterwards without it.
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticogranjaplussuinocultura>();
            }
        }

        /// <summary>
        /// Only educturmapessoapropriedadeid and usuarioid are filled before insertion. The
        /// variable name is used as it stands for this swine row.
        /// </summary>
        public educturmadiagnosticogranjaplussuinocultura Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnosticoBovinocultura = new educturmadiagnosticogranjaplussuinocultura
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };

            Incluir(diagnosticoBovinocultura);

            return diagnosticoBovinocultura;
        }

        public TableQuery<educturmadiagnosticogranjaplussuinocultura> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // Pending requires iseditando true, isfinalizado true and issincronizado false at
            // once.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando == true && c.isfinalizado == true && c.issincronizado == false);
        }

        public TableQuery<educturmadiagnosticogranjaplussuinocultura> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Rows still marked iseditando are included too, as long as they are finished and
            // synced.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado == true && c.issincronizado == true);
        }

        /// <summary>
        /// The local key and user replace the server's values before validation and Alterar. The
        /// update therefore hits diagnosticogranjaplussuinoculturaid iddodiagnostico and records
        /// usuarioId as owner.
        /// </summary>
        public void Importar(educturmadiagnosticogranjaplussuinocultura diagnosticoApi, int iddodiagnostico, int usuarioId)
        {
            diagnosticoApi.diagnosticogranjaplussuinoculturaid = iddodiagnostico;
            diagnosticoApi.usuarioid = usuarioId;

            new DiagnosticoSuinoculturaValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);
        }
    }
}
