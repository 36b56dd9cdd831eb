/*
 * Manages beef cattle diagnostics together with their three child tables: categories, pastures,
 * and buildings or machines. Iniciar inserts the parent and then seeds one category row per fixed
 * label. The per-user queries pick rows by sync flags. Importar validates and writes the server's
 * parent row, then replaces all local children of that diagnostic with the server's. Child
 * repositories are built on the same _db, so parent and children go to one database.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Service.EducTurma.Validacao;
using GARSAREL.Framework.XamarinSqLite.Repository;
using SQLite;
using System.Linq;

namespace NorviMex.Core.Repository
{
    public class DiagnosticoBovinoculturaCorteRepository : GenericRepository<educturmadiagnosticobovinoculturacorte>
    {
        public DiagnosticoBovinoculturaCorteRepository(IDatabaseHelper db) : base(db)
        {
        }

        public override TableQuery<educturmadiagnosticobovinoculturacorte> ObterTodos()
        {
            lock (locker)
            {
                return Contexto.Table<educturmadiagnosticobovinoculturacorte>();
            }
        }

        /// <summary>
        /// The parent is inserted first because the category rows copy diagnosticocorteid from it
        /// afterwards. They take whatever key the insert leaves on the object.
        /// </summary>
        public educturmadiagnosticobovinoculturacorte Iniciar(int educturmapessoapropriedadeid, int usuarioid)
        {
            var diagnosticoBovinocultura = new educturmadiagnosticobovinoculturacorte
            {
                educturmapessoapropriedadeid = educturmapessoapropriedadeid,
                usuarioid = usuarioid
            };

            Incluir(diagnosticoBovinocultura);

            var diagnosticoBovinoculturaCorteCategoriaRepository = new DiagnosticoBovinoculturaCorteCategoriaRepository(_db);

            // Each of the eight labels becomes one category row. A new diagnostic therefore always
            // starts with exactly eight categories and no pastures or buildings.
            string[] categorias = new string[] { "F 0 - 12", "F 13 - 24", "F 25 - 36", "F + 36", "M 0 - 12", "M 13 - 24", "M 25 - 36", "M + 36" };

            foreach (var item in categorias)
                diagnosticoBovinoculturaCorteCategoriaRepository.Incluir(new educturmadiagnosticobovinoculturacortecategoria
                {
                    categoria = item,
                    diagnosticocorteid = diagnosticoBovinocultura.diagnosticocorteid
                });


            return diagnosticoBovinocultura;
        }

        public TableQuery<educturmadiagnosticobovinoculturacorte> ObterTodosDiagnosticosPendentesParaSincronizar(int usuarioid)
        {
            // Pending means finished (isfinalizado), still marked iseditando, and not yet synced.
            // All three conditions must hold.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.iseditando == true && c.isfinalizado == true && c.issincronizado == false);
        }

        public TableQuery<educturmadiagnosticobovinoculturacorte> ObterTodosDiagnosticosSincronizados(int usuarioid)
        {
            // Any finished and synced row of the user matches here, whatever its iseditando value.
            return ObterTodos().Where(c => c.usuarioid == usuarioid && c.isfinalizado == true && c.issincronizado == true);
        }

        /// <summary>
        /// The parent row must already exist locally under diagnosticocorteid, since it is written
        /// with Alterar rather than inserted.
        /// </summary>
        public void Importar(educturmadiagnosticobovinoculturacorte diagnosticoApi, int diagnosticocorteid, int usuarioid)
        {
            diagnosticoApi.diagnosticocorteid = diagnosticocorteid;
            diagnosticoApi.usuarioid = usuarioid;

            // Validation runs on the server object after its ids are set and before any write.
            // Anything it does to the object is in place when Alterar stores it.
            new DiagnosticoBovinoculturaCorteValidacaoService(diagnosticoApi).ValidarGeral();

            Alterar(diagnosticoApi);

            var diagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository = new DiagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository(_db);
            var diagnosticoBovinoculturaCorteCategoriaRepository = new DiagnosticoBovinoculturaCorteCategoriaRepository(_db);
            var diagnosticoBovinoculturaCortePastagemRepository = new DiagnosticoBovinoculturaCortePastagemRepository(_db);

            // Existing children are removed before the server's are added. Without this step a
            // re-import would stack rows: eight local categories plus eight from the server would
            // leave sixteen. After it, the eight from the server remain.
            foreach (var item in diagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository.ObterTodos().Where(c => c.diagnosticocorteid == diagnosticocorteid))
                diagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository.Excluir(item.diagnosticobovinoculturacortebenfeitoriamaquinaid);


            foreach (var item in diagnosticoBovinoculturaCorteCategoriaRepository.ObterTodos().Where(c => c.diagnosticocorteid == diagnosticocorteid))
                diagnosticoBovinoculturaCorteCategoriaRepository.Excluir(item.diagnosticobovinoculturacortecategoriaid);


            foreach (var item in diagnosticoBovinoculturaCortePastagemRepository.ObterTodos().Where(c => c.diagnosticocorteid == diagnosticocorteid))
                diagnosticoBovinoculturaCortePastagemRepository.Excluir(item.diagnosticobovinoculturacortepastagemid);


            // Each child's diagnosticocorteid is overwritten with the local key so the rows link
            // to this parent. A null child collection makes its foreach throw after the deletions
            // and the parent update have already run.
            foreach (var item in diagnosticoApi.educturmadiagnosticobovinoculturacortebenfeitoriamaquina)
            {
                item.diagnosticocorteid = diagnosticocorteid;
                diagnosticoBovinoculturaCortaBenfeitoriaMaquinaRepository.Incluir(item);
            }

            foreach (var item in diagnosticoApi.educturmadiagnosticobovinoculturacortecategoria)
            {
                item.diagnosticocorteid = diagnosticocorteid;
                diagnosticoBovinoculturaCorteCategoriaRepository.Incluir(item);
            }

            foreach (var item in diagnosticoApi.educturmadiagnosticobovinoculturacortepastagem)
            {
                item.diagnosticocorteid = diagnosticocorteid;
                diagnosticoBovinoculturaCortePastagemRepository.Incluir(item);
            }
        }
    }
}
