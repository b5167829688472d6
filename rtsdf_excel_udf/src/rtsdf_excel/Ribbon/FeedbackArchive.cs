/*
 * Packages feedback files into a ZIP archive that is written inside a new, randomly named folder
 * under the user's temp path. The constructor opens the archive for writing. AddWorkbook and
 * AddFiles run as tasks that add entries through addFile, and all of them share one cancellation
 * source that Cancel triggers. GetZipPath closes the archive so the ZIP is complete on disk, and
 * after that AddFiles throws InvalidOperationException. Dispose closes the archive and deletes the
 * folder with everything in it.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Threading;
using System.Threading.Tasks;

namespace rtsdf_excel.Ribbon
{
    /// <summary>
    /// This class collects files and packages them into a ZIP archive.
    /// </summary>
    class FeedbackArchive : IDisposable
    {
        private const string _archiveName = "data.zip";
        /// <summary>
        /// Holds the ZIP and any temporary copies, and Dispose deletes it recursively.
        /// </summary>
        private string _collectFolder;
        private FileStream _archiveStream;
        private ZipArchive _archive;
        /// <summary>
        /// Cleared by the first entry that addFile writes, so IsEmpty tells callers whether
        /// anything was added.
        /// </summary>
        private bool _empty = true;
        /// <summary>
        /// Every task started here takes its token from this source, so one Cancel call stops all
        /// of them.
        /// </summary>
        private CancellationTokenSource _cancelTokenSource = new CancellationTokenSource();

        public FeedbackArchive()
        {
            _collectFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(_collectFolder);

            // CreateNew throws rather than overwrite if data.zip already exists in the folder.
            _archiveStream = new FileStream(Path.Combine(_collectFolder, _archiveName), FileMode.CreateNew, FileAccess.Write);
            // In Create mode the central directory is written only when the archive is disposed,
            // so the file is not a readable ZIP until closeArchive runs.
            _archive = new ZipArchive(_archiveStream, ZipArchiveMode.Create);
        }


        public void Dispose()
        {
            closeArchive();
            try
            {
                // Removes the ZIP and any leftover copies; any error is ignored, so Dispose does
                // not throw from here.
                Directory.Delete(_collectFolder, true);
            } catch(Exception){ }
        }

        /// <summary>
        /// The archive is disposed before its stream because disposing it writes the ZIP's final
        /// data into that stream; nulling the fields makes GetZipPath followed by Dispose harmless.
        /// </summary>
        private void closeArchive()
        {
            if (_archive != null)
            {
                _archive.Dispose();
                _archive = null;
            }
            if (_archiveStream != null)
            {
                _archiveStream.Dispose();
                _archiveStream = null;
            }
        }

        public Task AddWorkbook(Microsoft.Office.Interop.Excel.Workbook workbook, string entryFolder, IProgress<double?> progress)
        {
            var cancelToken = _cancelTokenSource.Token;
            // Passing the token means a task cancelled before it starts never runs.
            return Task.Factory.StartNew(() =>
            {
                var path = Path.Combine(_collectFolder, "workbook.xlsx");
                // SaveCopyAs writes a copy to the collect folder and leaves the open workbook's
                // own path unchanged.
                workbook.SaveCopyAs(path);
                progress.Report(0.5);

                // A cancel here leaves workbook.xlsx in the folder until Dispose deletes it.
                cancelToken.ThrowIfCancellationRequested();

                // ZIP entry names use '/', so an entryFolder of "logs" gives "logs/workbook.xlsx".
                addFile(path, entryFolder + "/" + Path.GetFileName(path));
                File.Delete(path);
                progress.Report(1.0);
            }, cancelToken);
        }

        public Task AddFiles(string path, DateTime minTimeFilter, string entryFolder, IProgress<double?> progress)
        {
            var cancelToken = _cancelTokenSource.Token;
            return Task.Factory.StartNew(() =>
            {
                // The fields are null after GetZipPath or Dispose, so no more files can be added.
                if (_archiveStream == null || _archive == null)
                    throw new InvalidOperationException();

                entryFolder += "/";

                if (Directory.Exists(path))
                {
                    var files = Directory.GetFiles(path);
                    for (var i = 0; i < files.Length; i++)
                    {
                        // Only top-level files written at or after minTimeFilter are added, and
                        // skipped files still count toward progress.
                        if (minTimeFilter <= File.GetLastWriteTime(files[i]))
                            addFile(files[i], entryFolder + Path.GetFileName(files[i]));
                        // Reports progress once the current file counts as done: with 4 files
                        // the values are 0.25, 0.5, 0.75 and 1.0.
                        progress.Report((double)(i + 1) / files.Length);
                        // Checked after each file, so the current file always finishes before the
                        // task stops.
                        cancelToken.ThrowIfCancellationRequested();
                    }
                    // An empty folder is done at once.
                    if (files.Length == 0)
                        progress.Report(1.0);
                }
                else if (File.Exists(path))
                {
                    if (minTimeFilter <= File.GetLastWriteTime(path))
                        addFile(path, entryFolder + Path.GetFileName(path));
                    progress.Report(1.0);
                }
                else
                    throw new ArgumentException("The specified path doesn't exist");
            }, cancelToken);
        }

        /// <summary>
        /// If reading the file directly throws IOException, it is copied into the collect folder
        /// under the same name, the copy is added, and then the copy is deleted.
        /// </summary>
        private void addFile(string path, string entryName)
        {
            try
            {
                _archive.CreateEntryFromFile(path, entryName);
            }
            catch (IOException)
            {
                var tempPath = Path.Combine(_collectFolder, Path.GetFileName(path));
                File.Copy(path, tempPath);
                _archive.CreateEntryFromFile(tempPath, entryName);
                File.Delete(tempPath);
            }
            // Reached only after an entry was written, so if the fallback also throws, the flag is
            // unchanged.
            _empty = false;
        }

        public void Cancel()
        {
            _cancelTokenSource.Cancel();
        }

        public bool IsEmpty { get { return _empty; } }
        /// <summary>
        /// Closes the archive first, so call this only after all add tasks have finished.
        /// </summary>
        public string GetZipPath()
        {
            closeArchive();
            return Path.Combine(_collectFolder, _archiveName);
        }
    }
}
