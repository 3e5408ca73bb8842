/*
 * Implements IFormatter over two abstract hooks that turn an object graph into a string and back,
 * leaving subclasses only the text format. Bytes are UTF-16 little-endian via UnicodeEncoding and
 * are written without a byte-order mark. The TextWriter and TextReader overloads round-trip
 * through a memory stream into the stream overloads. Binder, Context and SurrogateSelector are
 * stored but not consulted here.
 */
using System; 
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using SmartQuery;

namespace SmartQuery
{
     internal abstract class FormatterBasic : IFormatter
    {
        SerializationBinder binder;
        StreamingContext context;
        ISurrogateSelector surrogateSelector;
        
        #region Custom
        protected abstract String ExecuteSerialization(Object graph);
        protected abstract Object ExecuteDeserialization(String strData);
        #endregion
        
        #region IFormatter Members
        public SerializationBinder Binder
        {
            get
            {
                return binder;
            }
            set
            {
                binder = value;
            }
        }
        
        public StreamingContext Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
            }
        }
        
        public ISurrogateSelector SurrogateSelector
        {
            get
            {
                return surrogateSelector;
            }
            set
            {
                surrogateSelector = value;
            }
        }
        
        public object Deserialize(Stream serializationStream)  
        { 
            UnicodeEncoding encoding = new UnicodeEncoding();  
            // The buffer is sized from Length, so the stream must report Length. Reading starts at
            // the stream's current position.
            byte[] data = new byte[serializationStream.Length]; 
            serializationStream.Read(data, 0, data.Length);
            String rawData = encoding.GetString(data); 
            object obj = this.ExecuteDeserialization(rawData);  
            return obj; 
        }  

        public void Serialize(Stream serializationStream, object graph)
        { 
            String rawData = this.ExecuteSerialization(graph);  
            // The encoding must match Deserialize, which decodes with the same UnicodeEncoding.
            byte[] data = new UnicodeEncoding().GetBytes(rawData); 
            serializationStream.Write(data, 0, data.Length);
        }  
        
        public void Serialize(TextWriter textWriter, Object graph)  
        {  
            // Serializes to memory, rewinds, and decodes the bytes back to a string for the
            // writer. Any failure is traced and not rethrown, so the writer may receive nothing.
            MemoryStream ms = new MemoryStream();  
            try 
            {  
                Serialize(ms, graph);  
                ms.Seek(0, SeekOrigin.Begin);  
                byte[] data = new byte[ms.Length];  
                ms.Read(data, 0, data.Length);
                UnicodeEncoding encoding = new UnicodeEncoding();  
                textWriter.Write(encoding.GetString(data));  
            }  
            catch (Exception e)  
            {  
                Extension.TraceErrorInSmartView("FormatterSmartView failed: " +  
                    e.Message);  
            }  
            finally  
            {  
                ms.Close();  
            }  
        }
        
        public Object Deserialize(TextReader textReader)  
        {  
            // Returns null when reading or deserializing fails, after tracing the error. The
            // stream overload reads the rewound memory stream in full.
            Object obj = null;  
            MemoryStream ms = new MemoryStream();  
            try 
            {         
                UnicodeEncoding encoding = new UnicodeEncoding();    
                byte[] data = encoding.GetBytes(textReader.ReadToEnd());  
                ms.Write(data, 0, data.Length);  
                ms.Seek(0, SeekOrigin.Begin);  
                obj = Deserialize(ms);  
            }  
            catch (Exception e)  
            {  
                Extension.TraceErrorInSmartView("FormatterSmartView failed: " +  
                    e.Message);  
            }  
            finally  
            {  
                ms.Close();  
            }  
            return obj;  
        }  
        #endregion
    }
}
