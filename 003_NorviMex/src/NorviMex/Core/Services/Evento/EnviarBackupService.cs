/*
 * Packs the device's local data into a backup and uploads it. EnviarAsync reads every row of the
 * event, diagnosis, user and log repositories into one DTO. It then writes a Backup.zip in the
 * personal directory holding the unsynced photos that still exist on disk, plus copies of up to
 * two database files. Both the DTO and the zip path go to the REST backup service. Every exception
 * is caught and the outcome is reported only through Alerta, so a caller reads that property after
 * awaiting the call.
 */
using NorviMex.Core.Models;
using NorviMex.Core.Models.DTO;
using NorviMex.Core.Repository;
using BraviTro.ModelData.DTO;
using GARSAREL.Framework.Util.Models;
using GARSAREL.Framework.XamarinSqLite.Interface;
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;

namespace NorviMex.Core.Services.Evento
{
    public class EnviarBackupService
    {
        /// <summary>
        /// Local data source; each repository used here is read in full on every call.
        /// </summary>
        private RepositoryWrapper _repositoryWrapper;
        private readonly RepositoryRestfulWrapper _repositoryRestfulWrapper;
        /// <summary>
        /// Holds the outcome of the latest EnviarAsync call: a success message, or the caught
        /// exception's message under the title "Erro". It stays null until the first call finishes.
        /// </summary>
        public AlertaViewModel Alerta { get; set; }

        public EnviarBackupService(RepositoryWrapper repositoryWrapper, RepositoryRestfulWrapper repositoryRestfulWrapper)
        {
            _repositoryWrapper = repositoryWrapper;
            _repositoryRestfulWrapper = repositoryRestfulWrapper;
        }

        public async Task EnviarAsync(IAppVersion versaoDoApp, IGetDeviceId identificacao, string login,
             string diretorioLocalApplicationData,string diretorioPersonal)
        {
            try
            {
                // The zip is rebuilt at this fixed path on every call, replacing the previous one.
                var path = Path.Combine(diretorioPersonal, "Backup.zip");
                //busca foto que nao sincronizou
                var listaFotos = _repositoryWrapper.EventoFotoRepository.ObterTodos().Where(c => c.issincronizado == false).ToList()
                    .Where(c => File.Exists(c.caminhofoto)).ToList();

                // Each list holds every row of its table, synced or not, so EventoFotos lists all
                // photo records while the zip carries only the files picked above. For example,
                // with three photo records where one is already synced and one points to a deleted
                // file, EventoFotos has three rows and the zip gets one image.
                var backup = new BackupRegistrosEnvioDTO()
                {
                    build = versaoDoApp.GetBuild(),
                    versao = versaoDoApp.GetVersion(),
                    identificacao = identificacao.Get(),
                    login = login,
                    LogPonto = new LogPontoDTO()
                    {
                        ModoDesenvolvedor = versaoDoApp.GetModoDesenvolvedor(),
                        AutoTime = versaoDoApp.GetAutoTime(),
                        AutoTimeZone = versaoDoApp.GetAutoTimeZone()
                    },                    
                    DiagnosticoPadrao = _repositoryWrapper.DiagnosticoPadraoRepository.ObterTodos().ToList(),

                    DiagnosticoBovinoculturaCorte = _repositoryWrapper.DiagnosticoBovinoculturaCorteRepository.ObterTodos().ToList(),
                    DiagnosticoBovinoculturaCorteCategoria = _repositoryWrapper.DiagnosticoBovinoculturaCorteCategoriaRepository.ObterTodos().ToList(),
                    DiagnosticoBovinoculturaCortePastagem = _repositoryWrapper.DiagnosticoBovinoculturaCortePastagemRepository.ObterTodos().ToList(),
                    DiagnosticoBovinoculturaCortaBenfeitoriaMaquina = _repositoryWrapper.DiagnosticoBovinoculturaCorteBenfeitoriaMaquinaRepository.ObterTodos().ToList(),

                    DiagnosticoLeite = _repositoryWrapper.DiagnosticoLeiteRepository.ObterTodos().ToList(),

                    DiagnosticoHorticultura = _repositoryWrapper.DiagnosticoHorticulturaRepository.ObterTodos().ToList(),

                    DiagnosticoHorticulturaOpcaoResposta = _repositoryWrapper.DiagnosticoHorticulturaOpcaoRespostaRepository.ObterTodos().ToList(),

                    DiagnosticoHorticulturaProducaoMedia = _repositoryWrapper.DiagnosticoHorticulturaProducaoMediaRepository.ObterTodos().ToList(),


                    DiagnosticoOvinocultura = _repositoryWrapper.DiagnosticoOvinoculturaRepository.ObterTodos().ToList(),

                    DiagnosticoAgroindustria = _repositoryWrapper.DiagnosticoAgroindustriaRepository.ObterTodos().ToList(),

                    DiagnosticoApicultura = _repositoryWrapper.DiagnosticoApiculturaRepository.ObterTodos().ToList(),

                    DiagnosticoGranjaPlusAvicultura = _repositoryWrapper.DiagnosticoGranjaPlusAviculturaRepository.ObterTodos().ToList(),

                    DiagnosticoGranjaPlusSuinocultura = _repositoryWrapper.DiagnosticoGranjaPlusSuinoculturaRepository.ObterTodos().ToList(),

                    DiagnosticoMaisFlorestaPlantada = _repositoryWrapper.DiagnosticoMaisFlorestaPlantadaRepository.ObterTodos().ToList(),

                    DiagnosticoPiscicultura = _repositoryWrapper.DiagnosticoPisciculturaRepository.ObterTodos().ToList(),

                    Eventos = _repositoryWrapper.EventoRepository.ObterTodos().ToList(),

                    EventoFotos = _repositoryWrapper.EventoFotoRepository.ObterTodos().ToList(),

                    EventoRegistros = _repositoryWrapper.EventoRegistroRepository.ObterTodos().ToList(),

                    EventoPessoas = _repositoryWrapper.EventoPessoaRepository.ObterTodos().ToList(),

                    Usuario = _repositoryWrapper.UsuarioRepository.ObterTodos().ToList(),

                    Log = _repositoryWrapper.LogRepository.ObterTodos().ToList()
                    
                };

                // FileMode.CreateNew throws if the file already exists, so a leftover zip from an
                // earlier run must be deleted first.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                using (FileStream zipToOpen = new FileStream(path, FileMode.CreateNew))
                {
                    // The using blocks close the archive and the stream before the upload starts,
                    // so the zip on disk is complete when the service reads it.
                    using (ZipArchive archive = new ZipArchive(zipToOpen, ZipArchiveMode.Update))
                    {
                        //zip todas as imagens
                        foreach (var itemFotoSincronizar in listaFotos)
                        {
                            var arquivo = itemFotoSincronizar.caminhofoto;
                            // Images are stored uncompressed and named by file name only, so they
                            // sit at the archive root without their folders.
                            archive.CreateEntryFromFile(arquivo, Path.GetFileName(arquivo), CompressionLevel.NoCompression);
                        }

                        //zip db
                        if (File.Exists(Path.Combine(diretorioLocalApplicationData, "Database.db3")))
                        {
                            // The database is copied, overwriting any earlier copy, and the copy
                            // is zipped so the entry is read from a snapshot rather than the
                            // database file itself. The entry keeps the name Database.db3.
                            System.IO.File.Copy(Path.Combine(diretorioLocalApplicationData, "Database.db3"),
                                Path.Combine(diretorioLocalApplicationData, "Database_copy.db3"), true);

                            archive.CreateEntryFromFile(Path.Combine(diretorioLocalApplicationData, "Database_copy.db3"), "Database.db3");
                        }

                        // A second database in the personal directory is handled the same way and
                        // stored as Database_personal.db3 so the two entries don't share a name;
                        // either database may be absent and is then skipped.
                        if (File.Exists(Path.Combine(diretorioPersonal, "Database.db3")))
                        {
                            System.IO.File.Copy(Path.Combine(diretorioPersonal, "Database.db3"),
                                Path.Combine(diretorioPersonal, "Database_personal_copy.db3"), true);

                            archive.CreateEntryFromFile(Path.Combine(diretorioPersonal, "Database_personal_copy.db3"), "Database_personal.db3");
                        }
                    }
                }

                //envio do backup
                await _repositoryRestfulWrapper.BackupService.BackupRegistro(backup, path);

                // Reached only after the upload call completes without throwing.
                Alerta = new AlertaViewModel("Sucesso!", "Operação realizada com sucesso!", "Ok");
            }
            catch (Exception e)
            {
                // Any failure in reading repositories, file access, zipping or upload ends here;
                // nothing is rethrown.
                Alerta = new AlertaViewModel("Erro", e.Message, "Ok");
            }
        }
    }
}
