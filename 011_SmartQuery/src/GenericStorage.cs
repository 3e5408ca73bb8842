/*
 * Stores text, and objects of one runtime type serialized as XML, in a roaming isolated-storage
 * store scoped to the user and assembly, and also offers gzip-plus-Base64 string compression
 * helpers. Each instance holds a target file name and the type handed to XmlSerializer. The file
 * name comes from the constructor, from the FileName setter, or from a user's choice in FormImport
 * through SelectFile. The store is opened lazily through IsoFile and then reused. Most failures
 * are swallowed or traced, so callers see false, null or an empty string instead of an exception.
 */
using System;
using System.Text;
using System.IO;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO.Compression;

namespace SmartQuery
{
    public class GenericStorage
    {
        #region Constructor
        public GenericStorage(string filename, Type type)
        {
            _filename = filename;
            _type = type;
        }
        #endregion Constructor
        
        #region Public
        public virtual XmlSerializer Serializer
        {
            // A new serializer is built on every access, so each Write, Read, Serialize and
            // Deserialize call constructs its own for _type; subclasses may override this.
            get { return new XmlSerializer(_type); }
        }
        public string[] GetFiles(string fileNameExtension)
        {
            // A null or empty extension lists every file in the store, while "xml" becomes the
            // pattern "*.xml".
            return IsoFile.GetFileNames(String.IsNullOrEmpty(fileNameExtension) 
                    ? "*" : string.Format("*.{0}", fileNameExtension));
        }
        public bool Delete()
        {
            // Any failure, including a missing file, gives false instead of an exception.
            try
            {
                IsoFile.DeleteFile(_filename);
                return true;
            }
            catch (Exception)
            {
            }
            
            return false;
        }
        public bool SelectFile(string[] fileNames)
        {
            bool bRet = false;
            // No dialog is shown for a null or empty array; otherwise the dialog gets the
            // candidate names through its Tag.
            if (null != fileNames && fileNames.Length > 0)
            {
                FormImport im = new FormImport(_type);
                im.Tag = fileNames;
                if (im.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // On OK the selection replaces _filename even when it is empty, but the method
                    // then reports false.
                    _filename = im.SelectedStorageItem;
                    bRet = !string.IsNullOrEmpty(_filename);
                }
            }

            return bRet;
        }
        #endregion Public

        #region Internal
        internal string FileName
        {
            set { _filename = value; }
        }
        public bool WriteString(string text)
        {
            bool bRet = false;
            // Null or empty text writes nothing and returns false, so an existing file keeps its
            // old contents.
            if (!String.IsNullOrEmpty(text))
            {
                FileStream fContainer = null;
                try
                {
                    // Create replaces any existing file of this name.
                    fContainer = new IsolatedStorageFileStream(_filename, FileMode.Create, FileAccess.Write, IsoFile);

                    // GetBytes does not add the byte-order mark, so the file holds only the
                    // encoded text.
                    System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding(true);

                    //  get the raw bytes from the string
                    byte[] bytes = encoding.GetBytes(text);
                    fContainer.Write(bytes, 0, bytes.Length);
                    bRet = true;
                }
                catch (Exception e)
                {
                    Extension.TraceErrorInSmartView("WriteString failed: " + e.Message);
                }
                finally
                {
                    if (null != fContainer)
                    {
                        fContainer.Close();
                    }
                }
            }

            return bRet;
        }        
        public string ReadString()
        {
            string sRet = null;
            // With no file name set, or when opening fails (for example a missing file, since Open
            // does not create one), the result is null.
            if (!String.IsNullOrEmpty(_filename))
            {
                FileStream fContainer = null;
                StreamReader sContainer = null;
                try
                {
                    fContainer = new IsolatedStorageFileStream(_filename, FileMode.Open, FileAccess.Read, IsoFile);
                    sContainer = new StreamReader(fContainer);
                    sRet = sContainer.ReadToEnd();
                }
                catch (Exception e)
                {
                    Extension.TraceErrorInSmartView("ReadString failed: " + e.Message);
                }
                finally
                {
                    if (null != sContainer)
                    {
                        sContainer.Close();
                    }

                    if (null != fContainer)
                    {
                        fContainer.Close();
                    }
                }
            }

            return sRet;
        }
        public void Write(object value)
        {
            // A null value writes nothing.
            if (null != value)
            {
                FileStream fileContainer = null;

                try
                {
                    UTF8Encoding encoding = new System.Text.UTF8Encoding(true);
                    StringWriter swriter = new StringWriter();
                    // Serialization finishes before the file is opened, so a serializer exception
                    // leaves the existing file untouched; only after GetFileStorageStream(true) is
                    // the file truncated.
                    this.Serializer.Serialize(swriter, value);
                    String serializedString = swriter.ToString();
                    byte[] serializedBytes = encoding.GetBytes(serializedString);

                    fileContainer = GetFileStorageStream(true);
                    fileContainer.Write(serializedBytes, 0, serializedBytes.Length);
                }
                catch (Exception)
                {
                    //  do nothing
                }
                finally
                {
                    if (null != fileContainer)
                    {
                        fileContainer.Close();
                    }
                }
            }
        }
        /// <summary>
        /// A missing file is created empty by the read stream, its empty text makes Deserialize
        /// return null, and any other failure, such as malformed XML, also ends in null.
        /// </summary>
        public object Read()
        {
            object value = null;

            StreamReader sContainer = null;
            FileStream fContainer = null;
            String serializedString = null;
            try
            {
                fContainer = GetFileStorageStream(false);
                sContainer = new StreamReader(fContainer);
                serializedString = sContainer.ReadToEnd();

                value = Deserialize(serializedString);
            }
            catch (Exception)
            {
                //  do nothing
            }
            finally
            {
                if (null != sContainer)
                {
                    sContainer.Close();
                }

                if (null != fContainer)
                {
                    fContainer.Close();
                }
            }
            return value;
        }
        public object Deserialize(string serialized)
        {
            object value = null;

            // An empty string yields null. A null argument or malformed XML throws to the caller,
            // because nothing here catches it.
            if (serialized.Length > 0)
            {
                StringReader serializedReader = new StringReader(serialized);
                value = this.Serializer.Deserialize(serializedReader);
            }

            return value;
        }
        /// <summary>
        /// On a serialization failure the result is whatever reached the builder before the
        /// exception, which may be partial or empty.
        /// </summary>
        public string Serialize(object objData)
        {
            StringBuilder serializedData = new StringBuilder();
            StringWriter swriter = new StringWriter(serializedData);

            try
            {
                this.Serializer.Serialize(swriter, objData);
            }
            catch (Exception)
            {
                //  do nothing
            }
            finally
            {
                swriter.Close();
            }
            return serializedData.ToString();
        }
        #endregion Internal

        #region Protected
        /// <summary>
        /// The result is null when no store is available, so callers must handle a null stream.
        /// </summary>
        protected FileStream GetFileStorageStream(bool fWriteAccess)
        {
            FileStream fContainer = null;
            if (null != IsoFile)
            {
                if (fWriteAccess)
                {
                    // Create makes the file if it is missing and otherwise replaces its contents.
                    fContainer = new IsolatedStorageFileStream(_filename, FileMode.Create, FileAccess.Write, IsoFile);
                }
                else
                {
                    // Without a FileAccess argument the stream opens for reading and writing,
                    // which lets OpenOrCreate create an empty file when none exists.
                    fContainer = new IsolatedStorageFileStream(_filename, FileMode.OpenOrCreate, IsoFile);
                }
            }

            return fContainer;
        }
        #endregion Protected

        #region Private
        private IsolatedStorageFile IsoFile
        {
            get
            {
                if (null == _isoFile)
                {
                    // The store is opened once per instance and the same object is returned on
                    // every later call.
                    _isoFile = IsolatedStorageFile.GetStore(IsolatedStorageScope.Roaming | IsolatedStorageScope.Assembly | IsolatedStorageScope.User, null, null);
                }
                return _isoFile;
            }
        }
        #endregion Private
        
        #region Static
        /// <summary>
        /// Text is turned into UTF-8 bytes, gzip-compressed, then Base64-encoded. Null input throws
        /// inside the try, so the result is an empty string. Empty input still gives a non-empty
        /// result, because the gzip header and footer are encoded.
        /// </summary>
        public static string Deflate(string input)
        {
            string sRetVal = String.Empty;
            
            //  compress and return to chunk
            try
            {
                byte[] compressed;

                using (var outStream = new MemoryStream())
                {
                    using (GZipStream tinyStream = new GZipStream(outStream, CompressionMode.Compress))
                    {
                        byte[] rawdata = System.Text.Encoding.UTF8.GetBytes(input);
                        tinyStream.Write(rawdata, 0, rawdata.Length);
                    }
                    // ToArray runs only after the GZipStream is disposed, because disposal flushes
                    // the last compressed block and footer into outStream; reading earlier would
                    // give truncated data.
                    compressed = outStream.ToArray();
                }

                sRetVal = Convert.ToBase64String(compressed);
            }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView("Compression failed: " + e.Message + e.StackTrace);
            }

            return sRetVal;
        }
        /// <summary>
        /// Decompresses in two passes. The first pass reads through a 1000-byte scratch buffer only
        /// to count the output. For 2500 bytes of text it reads chunks that sum to 2500, so the
        /// second pass decompresses again into an array of exactly 2500 bytes.
        /// </summary>
        public static string Inflate(string strBase64EncodedCompressed)
        {
            string sRetVal = String.Empty;

            //  decompress and return to chunk
            try
            {
                byte[] bCompressed = Convert.FromBase64String(strBase64EncodedCompressed);

                int DestinationSize = 0;
                int TotalRead = 0;

                using (var stream = new MemoryStream(bCompressed))
                {
                    using (var zipStream = new GZipStream(stream, CompressionMode.Decompress))
                    {
                        byte[] myIntBytes = new byte[1000];
                        // returns total bytes read
                        while (true)
                        {
                            int bytes = zipStream.Read(myIntBytes, 0, 1000);
                            if (bytes == 0)
                                break;
                            DestinationSize += bytes;
                            TotalRead += bytes;
                        }
                    }
                }

                // Buffer to hold uncompressed bytes of file
                if (  TotalRead > 0 )
                {
                      byte[] Incoming = new byte[TotalRead];

                      using (var stream = new MemoryStream(bCompressed))
                      {
                          using (var zipStream = new GZipStream(stream, CompressionMode.Decompress))
                          {
                              int offset = 0;
                              int read;
                              // Read may return fewer bytes than asked for, so the loop advances
                              // offset until it reaches TotalRead or the stream ends.
                              while (offset < TotalRead && (read = zipStream.Read(Incoming, offset, TotalRead - offset)) > 0)
                              {
                                  offset += read;
                              }
                          }
                      }
                     
                      sRetVal = System.Text.Encoding.UTF8.GetString(Incoming);
                }
            }
            catch (Exception e)
            {
                Extension.TraceErrorInSmartView("Decompression failed: " + e.Message + e.StackTrace);
            }

            return sRetVal;
        }
        #endregion Static

        #region Members
        /// <summary>
        /// _filename is replaced by SelectFile and the FileName setter, so later reads and writes
        /// target the new file.
        /// </summary>
        private string _filename;
        /// <summary>
        /// _type is fixed at construction and decides which XML shape the serializer accepts and
        /// produces.
        /// </summary>
        private Type _type;
        /// <summary>
        /// _isoFile is filled on the first IsoFile access and reused after that.
        /// </summary>
        private IsolatedStorageFile _isoFile;
        #endregion Members
    }
}
