/*
 * Wraps one table in a PowerPoint slide or a Word document behind the ISVTable COM interface, and
 * hands all Office work to a renderer and a serializer chosen from the type of the Office object.
 * Init or InitBy must run first: they set the composite id, split it into an extension id and a
 * table id, and create the renderer. CustomData and SetId throw if no renderer exists, and the
 * other members use it directly. Incoming data strings go through DataParser to a Slice and then
 * to the renderer's Init or InitSecure. Render then applies everything, only the data, or only the
 * formatting, depending on the caller. Position and size are read and written live on the rendered
 * shape.
 */
using System;
using System.Runtime.InteropServices;

using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;


namespace OfficeTableComponent
{

    /// <summary>
    /// Registered for COM with a fixed class id and no generated class interface, so clients reach
    /// it only through ISVTable.
    /// </summary>
    [Guid("05B5DD03-C2CA-4394-916A-9A139DCAED7A")]
    [ClassInterface(ClassInterfaceType.None)]
    public class SVTable : Oracle.SmartView.Interop.SVRC.ISVTable
    {
        #region ISVObject implementation
        /// <summary>
        /// The id is stored and parsed before the renderer is built, because the Shapes and
        /// Document renderers receive mID when they are constructed.
        /// </summary>
        public void Init(Object officeObj, String id)
        {
            using (new ProfilerClientNS.ProfilerClient())
            {
                mID = id;

                parseID();
                initOfficeObj(officeObj);
            }
        }

        /// <summary>
        /// Works the other way round from Init: the renderer is built first from the Office object,
        /// and the id is then read back from it, so mID is whatever the renderer reports as
        /// TableID.
        /// </summary>
        public void InitBy(Object officeObj)
        {
            using (new ProfilerClientNS.ProfilerClient())
            {
                initOfficeObj(officeObj);

                mID = mDataRenderer.TableID;

                parseID();
            }
        }

        /// <summary>
        /// Full load: after initialising the renderer it renders with RENDER_ALL, unlike
        /// RefreshData, which renders data only, and ApplyFormatting, which renders formatting
        /// only.
        /// </summary>
        public void LoadData(string data, bool refresh)
        {
            using (new ProfilerClientNS.ProfilerClient(data, refresh))
            {
                // Parses with the empty data provider string held in mDataProvider; the resulting
                // Slice carries cells, sizes, merges and styles to the renderer.
                DataParser dataParser = new DataParser(data, mDataProvider);

                Slice slice = dataParser.Parse();

                // apply custom data string if such a string was found
                if (!String.IsNullOrEmpty(dataParser.SecureString))
                {
                    // A non-empty secure string in the data replaces normal initialisation, so on
                    // this path the parsed slice and cell styles are not passed to the renderer.
                    mDataRenderer.InitSecure(dataParser.SecureString);
                }
                else
                {
                    mDataRenderer.Init(slice, dataParser.CellStylesMap);
                }

                // apply formatting
                mDataRenderer.Render((int)OfficeTableComponent.Render.RENDER_ALL);
            }
        }

        public void LoadData2(Object msxmlData, bool refresh)
        {
        }


        /// <summary>
        /// Passed straight through to the renderer; both accessors throw ArgumentException when
        /// neither Init nor InitBy has created one.
        /// </summary>
        public string CustomData 
        {
            get
            {
                if (mDataRenderer == null)
                {
                    throw new System.ArgumentException(CUSTOM_DATA_ERROR);
                }

                return mDataRenderer.CustomData;
            }
            set
            {
                if (mDataRenderer == null)
                {
                    throw new System.ArgumentException(CUSTOM_DATA_ERROR);
                }

                mDataRenderer.CustomData = value;
            }
        }

        /// <summary>
        /// Table id taken from the fourth segment of a composite id that passed CheckSVPrefix; it
        /// stays null until such an id has been parsed.
        /// </summary>
        public string ID
        {
            get { return mTableID; }
        }

        /// <summary>
        /// Extension id taken from the third segment of the same composite id, under the same rule
        /// as ID.
        /// </summary>
        public string extID
        {
            get { return mExtensionID; }
        }

        /// <summary>
        /// Sets left before top as two separate renderer calls, although the arguments arrive in
        /// top, left order.
        /// </summary>
        public void MoveTo(int top, int left)
        {
            mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Left, left);
            mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Top, top);
        }

        /// <summary>
        /// Width is set first, then height, each as its own renderer call.
        /// </summary>
        public void Resize(int width, int height)
        {
            mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Width, width);
            mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Height, height);
        }

        public void Delete()
        {
            using (new ProfilerClientNS.ProfilerClient())
            {
                mDataRenderer.Delete();
            }
        }

        /// <summary>
        /// Screen updating is switched off for the whole operation and switched back on both after
        /// success and before a rethrow, so a failure in InitSecure or SecureAllCells does not
        /// leave Office with updating disabled.
        /// </summary>
        public void Secure()
        {
            using (new ProfilerClientNS.ProfilerClient())
            {
                // disable screen updating
                mDataRenderer.SetScreenUpdate(false);

                try
                {
                    // init secure string
                    mDataRenderer.InitSecure(Strings.STR_DEFAULT_SECURE);

                    // secure data (this works off of *renderer's* returned count of columns)
                    mDataRenderer.SecureAllCells();
                }
                catch
                {
                    // Re-enable screen updating
                    mDataRenderer.SetScreenUpdate(true);

                    // A bare throw keeps the original stack trace.
                    throw;
                }

                // Re-enable screen updating
                mDataRenderer.SetScreenUpdate(true);
            }
        }

        /// <summary>
        /// Returns the serializer's XML, or an empty string if GetXML throws, because that
        /// exception is swallowed; screen updating is off only while the XML is built.
        /// </summary>
        public String Serialize(ref Object options)
        {
            using (ProfilerClientNS.ProfilerClient profilerClient = new ProfilerClientNS.ProfilerClient())
            {
                // disable screen updating
                mDataRenderer.SetScreenUpdate(false);

                // Default result, kept when serialization fails.
                string serializationResult = "";
                // get XML
                try
                {
                    serializationResult = mSerializer.GetXML();
                }
                catch
                {
                    // ignore all exceptions
                }

                // Re-enable screen updating
                mDataRenderer.SetScreenUpdate(true);

                profilerClient.EndOfMethod();

                return serializationResult;
            }
        }

        /// <summary>
        /// Each coordinate property reads or writes the shape through the renderer on every access;
        /// no value is cached here.
        /// </summary>
        public Int32 left
        {
            get { return mDataRenderer.GetShapeDimension(ShapeDimension.DIM_Left); }
            set { mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Left, value); }
        }
        public Int32 top
        {
            get { return mDataRenderer.GetShapeDimension(ShapeDimension.DIM_Top); }
            set { mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Top, value); }
        }
        public Int32 Width
        {
            get { return mDataRenderer.GetShapeDimension(ShapeDimension.DIM_Width); }
            set { mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Width, value); }
        }
        public Int32 Height
        {
            get { return mDataRenderer.GetShapeDimension(ShapeDimension.DIM_Height); }
            set { mDataRenderer.SetShapeDimension(ShapeDimension.DIM_Height, value); }
        }

        /// <summary>
        /// Same parse and initialise steps as LoadData, but it renders with RENDER_DATA, so only
        /// cell data is updated and the existing formatting stays as it is.
        /// </summary>
        public void RefreshData(string data)
        {
            using (ProfilerClientNS.ProfilerClient profilerClient = new ProfilerClientNS.ProfilerClient(data))
            {
                DataParser dataParser = new DataParser(data, mDataProvider);

                Slice slice = dataParser.Parse();

                // apply custom data string if such a string was found
                if (!String.IsNullOrEmpty(dataParser.SecureString))
                {
                    // As in LoadData, a secure string takes precedence over the parsed slice.
                    mDataRenderer.InitSecure(dataParser.SecureString);
                }
                else
                {
                    mDataRenderer.Init(slice, dataParser.CellStylesMap);
                }

                // apply data only
                mDataRenderer.Render((int) OfficeTableComponent.Render.RENDER_DATA);

                profilerClient.EndOfMethod();
            }
        }

        public void RefreshData2(Object msxmlData)
        {
        }

        /// <summary>
        /// AddToSelection is forwarded unchanged to the renderer's selectTable.
        /// </summary>
        public void Select(Boolean AddToSelection)
        {
            mDataRenderer.selectTable(AddToSelection);
        }

        /// <summary>
        /// Only the new id reaches the renderer; mID, ID and extID keep their earlier parsed
        /// values.
        /// </summary>
        public void SetId(string id, Boolean bCopyCustomData)
        {
            if (mDataRenderer == null)
            {
                throw new System.ArgumentException(CUSTOM_DATA_ERROR);
            }

            mDataRenderer.SetTableId(id);
        }
        #endregion

        #region SVTable implementation

        /// <summary>
        /// Always uses Init, even when the data carries a secure string, and renders with
        /// RENDER_FORMATTING, so cell values are not refreshed.
        /// </summary>
        public void ApplyFormatting(string data)
        {
            using (new ProfilerClientNS.ProfilerClient())
            {
                DataParser dataParser = new DataParser(data, mDataProvider);

                Slice slice = dataParser.Parse();

                // do not apply custom data string
                mDataRenderer.Init(slice, dataParser.CellStylesMap);

                // apply formatting, but *do not refresh* data
                mDataRenderer.Render((int) OfficeTableComponent.Render.RENDER_FORMATTING);
            }
        }


        /// <summary>
        /// A composite id is valid only with exactly four '|'-separated parts whose first part
        /// equals the fixed marker; the second part is used for neither id. For example,
        /// marker|a|ext|tbl passes and gives extension ext and table tbl, while marker|ext|tbl has
        /// three parts and fails.
        /// </summary>
        public static bool CheckSVPrefix(string[] idParts)
        {
            return idParts.Length == 4 && idParts[0] == "F2A4E6A5-86EA-4413-90D6-619423C4A8DF";
        }

        #endregion


        #region private methods

        /// <summary>
        /// Splits mID on '|', so mID must be non-null here; when the check fails, both ids keep
        /// their earlier values.
        /// </summary>
        private void parseID()
        {
            using (new ProfilerClientNS.ProfilerClient())
            {
                String[] idParts = mID.Split('|');
                if (CheckSVPrefix(idParts))
                {
                    mExtensionID = idParts[2];
                    mTableID = idParts[3];
                }
            }
        }

        /// <summary>
        /// Picks the PowerPoint or Word renderer and the matching serializer from the runtime COM
        /// type. The collection objects (Shapes, Document) get mID passed to the renderer, while
        /// the single-table objects (Shape, Table) do not. Any other object leaves both fields
        /// unassigned.
        /// </summary>
        private void initOfficeObj(Object officeObj)
        {
            using (new ProfilerClientNS.ProfilerClient())
            {
                if (officeObj is PowerPoint.Shapes)
                {
                    mDataRenderer = new PPRenderer((PowerPoint.Shapes)officeObj, mID);
                    mSerializer = new PPSerializer();
                    // The serializer is handed to the renderer by reference after both have been
                    // created.
                    mDataRenderer.InitSerializer(ref mSerializer);
                }
                else if (officeObj is Word.Document)
                {
                    mDataRenderer = new WordRenderer((Word.Document)officeObj, mID);
                    mSerializer = new WordSerializer();
                    mDataRenderer.InitSerializer(ref mSerializer);
                }
                else if (officeObj is PowerPoint.Shape)
                {
                    mDataRenderer = new PPRenderer((PowerPoint.Shape)officeObj);
                    mSerializer = new PPSerializer();
                    mDataRenderer.InitSerializer(ref mSerializer);
                }
                else if (officeObj is Word.Table)
                {
                    mDataRenderer = new WordRenderer((Word.Table)officeObj);
                    mSerializer = new WordSerializer();
                    mDataRenderer.InitSerializer(ref mSerializer);
                }
            }
        }

        #endregion

        #region private fields

        private String mTableID;
        private String mExtensionID;
        private String mID;

        /// <summary>
        /// Null until initOfficeObj recognises the Office object; every public member that touches
        /// the table goes through it.
        /// </summary>
        private DataRenderer mDataRenderer;
        private Serializer mSerializer;

        /// <summary>
        /// Passed to every DataParser created in this class.
        /// </summary>
        private string mDataProvider = ""; // string.Empty

        #endregion    
        #region constants

        /// <summary>
        /// Message for the ArgumentException thrown by CustomData and SetId when no renderer
        /// exists.
        /// </summary>
        private const string CUSTOM_DATA_ERROR = "Init method was not called. You should call it first and then you can use CustomData property";

        #endregion
    }
}
