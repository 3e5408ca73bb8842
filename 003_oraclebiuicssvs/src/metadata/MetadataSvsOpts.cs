/*
 * Holds the settings a metadata service call is sent with: integer settings, boolean flags, an
 * optional leaf level type, and include and exclude lists of object types and signature strings.
 * It moves them across the AMF channel. WriteExternal puts each field into the stream in a fixed
 * order and then hands the stream to SvsOpts for its own fields, and ReadExternal takes them back
 * in that same order, so the two lists must stay aligned field for field. The static constructor
 * registers an alias between the server-side class name and this class's name. The properties
 * store and return values with no checks.
 */
namespace oracle.bi.ui.cs.svs.metadata {
    using System;
    using oracle.bi.ui.cs.fwk.service;
    using oracle.bi.ui.cs.fwk.util;
    using oracle.bi.ui.cs.fwk.util.amf;

    /**
     * @class A metadata svs opts
     */
    public class MetadataSvsOpts : SvsOpts, IExternalizable
    {
        private int aclOption;
        private int attributes;
        private bool createIntermediateDirs;
        private bool lazy;
        /// <summary>
        /// Nullable, so an unset leaf level stays distinct from every enum value; it is sent
        /// through CSSerializer as an object rather than as a raw integer.
        /// </summary>
        private MetadataObjDefn__Type? leafLevelType;
        /// <summary>
        /// Array fields like this one are read back by handing ReadArrayObject the element type,
        /// while the write side passes only the array itself to WriteObject.
        /// </summary>
        private MetadataObjDefn__Type[] objectTypes;
        private bool _override;
        private bool populatePresentationMetadata;
        private bool recursive;
        private bool resolveLinks;
        /// <summary>
        /// This field and withPermissionMask carry ClientVersion(3), and their stream calls pass
        /// the same 3, unlike the other integer fields. The attribute and the arguments in both
        /// ReadExternal and WriteExternal should be changed together.
        /// </summary>
        [ClientVersion(3)]
        private int withPermission;
        [ClientVersion(3)]
        private int withPermissionMask;
        private string[] withSignatures;
        private int withoutAttributes;
        private MetadataObjDefn__Type[] withoutObjectTypes;
        private string[] withoutSignatures;

        public int AclOption
        {
            get
            {
                return this.aclOption;
            }
            set
            {
                this.aclOption = value;
            }
        }

        public int Attributes
        {
            get
            {
                return this.attributes;
            }
            set
            {
                this.attributes = value;
            }
        }

        public bool CreateIntermediateDirs
        {
            get
            {
                return this.createIntermediateDirs;
            }
            set
            {
                this.createIntermediateDirs = value;
            }
        }

        public bool Lazy
        {
            get
            {
                return this.lazy;
            }
            set
            {
                this.lazy = value;
            }
        }

        public MetadataObjDefn__Type? LeafLevelType
        {
            get
            {
                return this.leafLevelType;
            }
            set
            {
                this.leafLevelType = value;
            }
        }

        public MetadataObjDefn__Type[] ObjectTypes
        {
            get
            {
                return this.objectTypes;
            }
            set
            {
                this.objectTypes = value;
            }
        }

        public bool Override
        {
            get
            {
                return this._override;
            }
            set
            {
                this._override = value;
            }
        }

        public bool PopulatePresentationMetadata
        {
            get
            {
                return this.populatePresentationMetadata;
            }
            set
            {
                this.populatePresentationMetadata = value;
            }
        }

        public bool Recursive
        {
            get
            {
                return this.recursive;
            }
            set
            {
                this.recursive = value;
            }
        }

        public bool ResolveLinks
        {
            get
            {
                return this.resolveLinks;
            }
            set
            {
                this.resolveLinks = value;
            }
        }

        public int WithPermission
        {
            get
            {
                return this.withPermission;
            }
            set
            {
                this.withPermission = value;
            }
        }

        public int WithPermissionMask
        {
            get
            {
                return this.withPermissionMask;
            }
            set
            {
                this.withPermissionMask = value;
            }
        }

        public string[] WithSignatures
        {
            get
            {
                return this.withSignatures;
            }
            set
            {
                this.withSignatures = value;
            }
        }

        public int WithoutAttributes
        {
            get
            {
                return this.withoutAttributes;
            }
            set
            {
                this.withoutAttributes = value;
            }
        }

        public MetadataObjDefn__Type[] WithoutObjectTypes
        {
            get
            {
                return this.withoutObjectTypes;
            }
            set
            {
                this.withoutObjectTypes = value;
            }
        }

        public string[] WithoutSignatures
        {
            get
            {
                return this.withoutSignatures;
            }
            set
            {
                this.withoutSignatures = value;
            }
        }

        /// <summary>
        /// Reads this class's fields in exactly the order WriteExternal writes them, then lets
        /// SvsOpts read its own. Swapping two lines, or reading the base first, shifts every later
        /// value onto the wrong field. For example, if lazy were read before
        /// createIntermediateDirs, both are booleans, so no error would be raised and the two flags
        /// would simply come back swapped.
        /// </summary>
        public override void ReadExternal(AMFObjectInput input)
        {
            aclOption = input.ReadInt();
            attributes = input.ReadInt();
            createIntermediateDirs = input.ReadBoolean();
            lazy = input.ReadBoolean();
            leafLevelType = (MetadataObjDefn__Type?)CSSerializer.ReadObject(input);
            objectTypes = (MetadataObjDefn__Type[])CSSerializer.ReadArrayObject(input, typeof(MetadataObjDefn__Type));
            _override = input.ReadBoolean();
            populatePresentationMetadata = input.ReadBoolean();
            recursive = input.ReadBoolean();
            resolveLinks = input.ReadBoolean();
            // The 3 passed here must match the 3 passed to WriteInt for the same field in
            // WriteExternal.
            this.withPermission = input.ReadInt(3);
            this.withPermissionMask = input.ReadInt(3);
            withSignatures = (string[])CSSerializer.ReadArrayObject(input, typeof(string));
            withoutAttributes = input.ReadInt();
            withoutObjectTypes = (MetadataObjDefn__Type[])CSSerializer.ReadArrayObject(input, typeof(MetadataObjDefn__Type));
            withoutSignatures = (string[])CSSerializer.ReadArrayObject(input, typeof(string));
            base.ReadExternal(input);
            return;
        }

        /// <summary>
        /// Integers and booleans are written directly, while the nullable, array and string-array
        /// fields go through CSSerializer. SvsOpts is called last, so the base fields follow this
        /// class's fields in the stream.
        /// </summary>
        public override void WriteExternal(AMFObjectOutput output)
        {
            output.WriteInt(aclOption);
            output.WriteInt(attributes);
            output.WriteBoolean(createIntermediateDirs);
            output.WriteBoolean(lazy);
            CSSerializer.WriteObject(output, leafLevelType);
            CSSerializer.WriteObject(output, objectTypes);
            output.WriteBoolean(_override);
            output.WriteBoolean(populatePresentationMetadata);
            output.WriteBoolean(recursive);
            output.WriteBoolean(resolveLinks);
            output.WriteInt(this.withPermission, 3);
            output.WriteInt(this.withPermissionMask, 3);
            CSSerializer.WriteObject(output, withSignatures);
            output.WriteInt(withoutAttributes);
            CSSerializer.WriteObject(output, withoutObjectTypes);
            CSSerializer.WriteObject(output, withoutSignatures);
            base.WriteExternal(output);
            return;
        }

        /// <summary>
        /// Runs once before the type is first used and registers the alias pairing the server-side
        /// class name with this class's name.
        /// </summary>
        static MetadataSvsOpts()
        {
            CSClassRegister.RegisterClassAlias("oracle.bi.nanserver.svs.metadata.MetadataSvsOpts", "oracle.bi.ui.cs.svs.metadata.MetadataSvsOpts");
        }
    }
}
