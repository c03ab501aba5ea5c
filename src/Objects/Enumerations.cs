/*
 * Declares uint-backed enumerations whose member values are OpenGL constants, one enum per kind of
 * value, such as capabilities, blend factors, data and pixel formats, texture targets and
 * parameters, primitive modes and query names. The types hold no state and no methods; a member
 * becomes its raw number through a cast to uint, and a value moves from one enum to another only
 * through such a cast, which keeps the number whatever the target type calls it. Several enums
 * repeat values found in another, so one uint can name members of more than one type, and some
 * enums hold two names for one value.
 */
namespace Elrorio.Windows.Tools.ObteLor.Objects {
    /// <summary>
    /// Values are explicit, so declaration order does not matter: AlphaTestRef at 0x0BC2 is
    /// declared before AlphaTestFunc at 0x0BC1.
    /// </summary>
    public enum GLAlphaTestType : uint {
        AlphaTest = 0x0BC0,             // UINT GLOptionType

        AlphaTestRef = 0x0BC2,
        AlphaTestFunc = 0x0BC1          // UINT GLConditionFuncType
    }

    /// <summary>
    /// Six members run consecutively from VertexArray 0x8074 to EdgeFlagArray 0x8079 and match the
    /// first six values of GLVertexArrayType; FogCoordinateArray and SecondaryColorArray lie apart
    /// at 0x8457 and 0x845E.
    /// </summary>
    public enum GLArrayType : uint {
        ColorArray = 0x8076,
        EdgeFlagArray = 0x8079,
        FogCoordinateArray = 0x8457,
        IndexArray = 0x8077,
        NormalArray = 0x8075,
        SecondaryColorArray = 0x845E,
        TextureCoordArray = 0x8078,
        VertexArray = 0x8074
    }

    /// <summary>
    /// Zero and One use the plain numbers 0 and 1, so default(GLBlendModeType) is Zero; for most
    /// factors the OneMinus variant sits one above its source, e.g. SrcAlpha 0x0302 and
    /// OneMinusSrcAlpha 0x0303, but OneMinusSrc1Alpha 0x88FB is far from Src1Alpha 0x8589.
    /// </summary>
    public enum GLBlendModeType : uint {
        Zero = 0,                       // GLBlendMode
        One = 1,                        // GLBlendMode
        SrcAlpha = 0x0302,              // GLBlendMode
        SrcColor = 0x0300,              // GLBlendMode
        OneMinusSrcAlpha = 0x0303,      // GLBlendMode
        OneMinusSrcColor = 0x0301,      // GLBlendMode
        DestAlpha = 0x0304,             // GLBlendMode
        DestColor = 0x0306,             // GLBlendMode
        OneMinusDestAlpha = 0x0305,     // GLBlendMode
        OneMinusDestColor = 0x0307,     // GLBlendMode
        ConstantAlpha = 0x8003,         // GLBlendMode
        ConstantColor = 0x8001,         // GLBlendMode
        OneMinusConstantAlpha = 0x8004, // GLBlendMode
        OneMinusConstantColor = 0x8002, // GLBlendMode
        SrcAlphaSaturate = 0x0308,      // GLBlendMode
        Src1Alpha = 0x8589,             // GLBlendMode
        Src1Color = 0x88F9,             // GLBlendMode
        OneMinusSrc1Alpha = 0x88FB,     // GLBlendMode
        OneMinusSrc1Color = 0x88FA,     // GLBlendMode
    }

    /// <summary>
    /// False is 0, so an unset field of this type reads as False.
    /// </summary>
    public enum GLBooleanValueType : uint {
        False = 0,
        True = 1
    }

    /// <summary>
    /// Each value is a distinct single bit, so buffers combine by OR-ing their uint casts, e.g.
    /// Color | Depth gives 0x4100; with no Flags attribute, ToString on that combination returns
    /// the number rather than the names.
    /// </summary>
    public enum GLBufferType : uint {
        Color = 0x00004000,
        Depth = 0x00000100,
        Accum = 0x00000200,
        Stencil = 0x00000400
    }

    /// <summary>
    /// Members keep the GLDataType values of the same names, so a cast through uint converts them
    /// either way; GLDataType.Bytes2 cast into this type gives an unnamed value.
    /// </summary>
    public enum GLColorPointerDataType : uint {
        Byte = 0x1400,                  // UINT GLDataType
        UnsignedByte = 0x1401,          // UINT GLDataType
        Short = 0x1402,                 // UINT GLDataType
        UnsignedShort = 0x1403,         // UINT GLDataType
        Int = 0x1404,                   // UINT GLDataType
        UnsignedInt = 0x1405,           // UINT GLDataType
        Float = 0x1406,                 // UINT GLDataType
        Double = 0x140A                 // UINT GLDataType
    }

    /// <summary>
    /// The eight functions run from Never 0x0200 to Always 0x0207 in declaration order.
    /// </summary>
    public enum GLConditionFuncType : uint {
        Never = 0x0200,
        Less = 0x0201,
        Equal = 0x0202,
        LessOrEqual = 0x0203,
        Greater = 0x0204,
        NotEqual = 0x0205,
        GreaterOrEqual = 0x0206,
        Always = 0x0207
    }

    /// <summary>
    /// Bytes2, Bytes3 and Bytes4 fill 0x1407 to 0x1409 between UnsignedInt and Double, so the
    /// values run without gaps from Byte 0x1400 to Double 0x140A.
    /// </summary>
    public enum GLDataType : uint {
        Byte = 0x1400,
        UnsignedByte = 0x1401,
        Short = 0x1402,
        UnsignedShort = 0x1403,
        Int = 0x1404,
        UnsignedInt = 0x1405,
        Float = 0x1406,
        Bytes2 = 0x1407,
        Bytes3 = 0x1408,
        Bytes4 = 0x1409,
        Double = 0x140A
    }

    /// <summary>
    /// None is 0 and the default; the other members run from FrontLeft 0x0400 to FrontAndBack
    /// 0x0408, and Front, Back and FrontAndBack share values with GLPolygonFaceMode.
    /// </summary>
    public enum GLDrawBufferMode : uint {
        None = 0,

        FrontLeft = 0x0400,
        FrontRight = 0x0401,
        BackLeft = 0x0402,
        BackRight = 0x0403,
        Front = 0x0404,
        Back = 0x0405,
        Left = 0x0406,
        Right = 0x0407,
        FrontAndBack = 0x0408
    }

    /// <summary>
    /// NoError is 0, so a zero result compares equal to NoError and is also the default; the error
    /// codes run from 0x0500 to 0x0505.
    /// </summary>
    public enum GLErrorType : uint {
        NoError = 0,
        InvalidEnum = 0x0500,
        InvalidValue = 0x0501,
        InvalidOperation = 0x0502,
        StackOverflow = 0x0503,
        StackUnderFlow = 0x0504,
        OutOfMemory = 0x0505
    }

    /// <summary>
    /// PerspectiveCorrection at 0x0C50 is the lowest of the 0x0C5x group though declared after Fog;
    /// TextureCompression and FragmentShaderDerivativeHint lie outside that group.
    /// </summary>
    public enum GLHintType : uint {
        PointSmooth = 0x0C51,
        LineSmooth = 0x0C52,
        PolygonSmooth = 0x0C53,
        Fog = 0x0C54,
        PerspectiveCorrection = 0x0C50,
        TextureCompression = 0x84EF,
        FragmentShaderDerivativeHint = 0x8B8B
    }

    /// <summary>
    /// One to Four are plain counts 1 to 4, not hex codes; Alpha, Luminance, Luminance_Alpha, RGB
    /// and RGBA share values with GLPixelFormatType's Alpha, Luminance, LuminanceAlpha, RGB and
    /// RGBA, so those five pass between the two types through a uint cast.
    /// </summary>
    public enum GLInternalFormatType : uint {
        One = 1,                        // GLInternalFormatType
        Two = 2,                        // GLInternalFormatType
        Three = 3,                      // GLInternalFormatType
        Four = 4,                       // GLInternalFormatType
        Alpha = 0x1906,
        Alpha4 = 0x803B,                // GLInternalFormatType
        Alpha8 = 0x803C,                // GLInternalFormatType
        Alpha12 = 0x803D,               // GLInternalFormatType
        Alpha16 = 0x803E,               // GLInternalFormatType
        Luminance = 0x1909,
        Luminance4 = 0x803F,            // GLInternalFormatType
        Luminance8 = 0x8040,            // GLInternalFormatType
        Luminance12 = 0x8041,           // GLInternalFormatType
        Luminance16 = 0x8042,           // GLInternalFormatType
        Luminance_Alpha = 0x190A,
        Luminance4_Alpha4 = 0x8043,     // GLInternalFormatType
        Luminance6_Alpha2 = 0x8044,     // GLInternalFormatType
        Luminance8_Alpha8 = 0x8045,     // GLInternalFormatType
        Luminance12_Alpha4 = 0x8046,    // GLInternalFormatType
        Luminance12_Alpha12 = 0x8047,   // GLInternalFormatType
        Luminance16_Alpha16 = 0x8048,   // GLInternalFormatType
        Intensity = 0x8049,             // GLInternalFormatType
        Intensity4 = 0x804A,            // GLInternalFormatType
        Intensity8 = 0x804B,            // GLInternalFormatType
        Intensity12 = 0x804C,           // GLInternalFormatType
        Intensity16 = 0x804D,           // GLInternalFormatType
        R3G3B2 = 0x2A10,                // GLInternalFormatType
        RGB = 0x1907,
        RGB4 = 0x804F,                  // GLInternalFormatType
        RGB5 = 0x8050,                  // GLInternalFormatType
        RGB8 = 0x8051,                  // GLInternalFormatType
        RGB10 = 0x8052,                 // GLInternalFormatType
        RGB12 = 0x8053,                 // GLInternalFormatType
        RGB16 = 0x8054,                 // GLInternalFormatType
        RGBA = 0x1908,
        RGBA2 = 0x8055,                 // GLInternalFormatType
        RGBA4 = 0x8056,                 // GLInternalFormatType
        RGB5_A1 = 0x8057,               // GLInternalFormatType
        RGBA8 = 0x8058,                 // GLInternalFormatType
        /// <summary>
        /// RGBA12 (0x805A) is declared before RGB10_A2 (0x8059); each value is explicit, so the
        /// line order shifts neither.
        /// </summary>
        RGBA12 = 0x805A,                // GLInternalFormatType
        RGB10_A2 = 0x8059,              // GLInternalFormatType
        RGBA16 = 0x805B                 // GLInternalFormatType
    }

    public enum GLLines : uint {
        /// <summary>
        /// Smooth shares 0x0B20 with GLOptionType.LineSmooth, so this member enables line
        /// smoothing.
        /// </summary>
        Smooth = 0x0B20,
        /// <summary>
        /// Stipple shares 0x0B24 with GLOptionType.LineStipple, and Width, WidthRange and
        /// WidthGranularity fill 0x0B21 to 0x0B23 between Smooth and Stipple.
        /// </summary>
        Stipple = 0x0B24,
        StipplePattern = 0x0B25,
        StippleRepeat = 0x0B26,
        Width = 0x0B21,
        WidthGranularity = 0x0B23,
        WidthRange = 0x0B22
    }

    /// <summary>
    /// LogicOp and IndexLogicOp both hold 0x0BF1, so they compare equal and Enum.GetName or
    /// ToString for that value may return either name.
    /// </summary>
    public enum GLLogicOpType : uint {
        LogicOp = 0x0BF1,               // UINT GLOptionType
        IndexLogicOp = 0x0BF1,          // UINT GLOptionType
        ColorLogicOp = 0x0BF2,          // UINT GLOptionType
        LogicOpMode = 0x0BF0            // UINT GLOpCodeType
    }

    /// <summary>
    /// Ambient, Diffuse and Specular run 0x1200 to 0x1202, apart from Emission 0x1600 and
    /// AmbientAndDiffuse 0x1602.
    /// </summary>
    public enum GLMaterialMode : uint {
        Emission = 0x1600,
        Ambient = 0x1200,
        Diffuse = 0x1201,
        Specular = 0x1202,
        AmbientAndDiffuse = 0x1602
    }

    /// <summary>
    /// ModelView, Projection and Texture run 0x1700 to 0x1702, while Color sits apart at 0x1800.
    /// </summary>
    public enum GLMatrixMode : uint {
        ModelView = 0x1700,
        Projection = 0x1701,
        Texture = 0x1702,
        Color = 0x1800
    }

    /// <summary>
    /// Values lie between Clear 0x1500 and Set 0x150F and are declared out of numeric order; each
    /// is explicit, so moving a line keeps its value.
    /// </summary>
    public enum GLOpCodeType : uint {
        Clear = 0x1500,                 // GLLogicOpType
        Set = 0x150F,                   // GLLogicOpType
        Copy = 0x1503,                  // GLLogicOpType
        CopyInverted = 0x150C,          // GLLogicOpType
        Inverted = 0x150A,              // GLLogicOpType
        And = 0x1501,                   // GLLogicOpType
        Nand = 0x150E,                  // GLLogicOpType
        Or = 0x1507,                    // GLLogicOpType
        Nor = 0x1508,                   // GLLogicOpType
        Xor = 0x1506,                   // GLLogicOpType
        GLEquiv = 0x1509,               // GLLogicOpType
        GLAndReverse = 0x1502,          // GLLogicOpType
        GLAndInverted = 0x1504,         // GLLogicOpType
        GLOrReverse = 0x150B,           // GLLogicOpType
        GLOrInverted = 0x150D           // GLLogicOpType
    }

    public enum GLOptionType : uint {
        AlphaTest = 0x0BC0,
        AutoNormal = 0x0D80,
        Blend = 0x0BE2,
        /// <summary>
        /// ClipPlane0 to ClipPlane5 run 0x3000 to 0x3005, so plane n is
        /// (GLOptionType)((uint)ClipPlane0 + n); any n above 5 gives an unnamed value.
        /// </summary>
        ClipPlane0 = 0x3000,
        ClipPlane1 = 0x3001,
        ClipPlane2 = 0x3002,
        ClipPlane3 = 0x3003,
        ClipPlane4 = 0x3004,
        ClipPlane5 = 0x3005,
        ColorLogicOp = 0x0BF2,
        ColorMaterial = 0x0B57,
        CullFace = 0x0B44,
        DepthTest = 0x0B71,
        Dither = 0x0BD0,
        Fog = 0x0B60,
        IndexLogicOp = 0x0BF1,
        /// <summary>
        /// Light0 to Light7 run 0x4000 to 0x4007; for example (uint)Light0 + 3 is 0x4003, which
        /// casts back to Light3.
        /// </summary>
        Light0 = 0x4000,
        Light1 = 0x4001,
        Light2 = 0x4002,
        Light3 = 0x4003,
        Light4 = 0x4004,
        Light5 = 0x4005,
        Light6 = 0x4006,
        Light7 = 0x4007,
        Lighting = 0x0B50,
        LineSmooth = 0x0B20,
        LineStipple = 0x0B24,
        /// <summary>
        /// LogicOp repeats IndexLogicOp's 0x0BF1, so the two compare equal here too and ToString on
        /// that value may print either name.
        /// </summary>
        LogicOp = 0x0BF1,
        PolygonOffsetFill = 0x8037,
        PolygonOffsetLine = 0x2A02,
        PolygonOffsetPoint = 0x2A01,
        PolygonSmooth = 0x0B41,
        PolygonStipple = 0x0B42,
        PointSmooth = 0x0B10,
        /// <summary>
        /// Each Map2 member sits 0x20 above the Map1 member with the same suffix, e.g. Map1Normal
        /// 0x0D92 and Map2Normal 0x0DB2.
        /// </summary>
        Map1Color4 = 0x0D90,
        Map1Index = 0x0D91,
        Map1Normal = 0x0D92,
        Map1TextureCoord1 = 0x0D93,
        Map1TextureCoord2 = 0x0D94,
        Map1TextureCoord3 = 0x0D95,
        Map1TextureCoord4 = 0x0D96,
        Map1Vertex3 = 0x0D97,
        Map1Vertex4 = 0x0D98,
        Map2Color4 = 0x0DB0,
        Map2Index = 0x0DB1,
        Map2Normal = 0x0DB2,
        Map2TextureCoord1 = 0x0DB3,
        Map2TextureCoord2 = 0x0DB4,
        Map2TextureCoord3 = 0x0DB5,
        Map2TextureCoord4 = 0x0DB6,
        Map2Vertex3 = 0x0DB7,
        Map2Vertex4 = 0x0DB8,
        Normalize = 0x0BA1,
        ScissorTest = 0x0C11,
        StencilTest = 0x0B90,
        Texture1D = 0x0DE0,
        Texture2D = 0x0DE1,
        /// <summary>
        /// The TextureGen members are declared Q, R, S, T, but their values run S 0x0C60, T 0x0C61,
        /// R 0x0C62, Q 0x0C63.
        /// </summary>
        TextureGenQ = 0x0C63,
        TextureGenR = 0x0C62,
        TextureGenS = 0x0C60,
        TextureGenT = 0x0C61
    }

    /// <summary>
    /// BGRExt and BGRAExt lie at 0x80E0 and 0x80E1, outside the 0x1900 to 0x190A range of the other
    /// members.
    /// </summary>
    public enum GLPixelFormatType : uint {
        ColorIndex = 0x1900,
        Red = 0x1903,
        Green = 0x1904,
        Blue = 0x1905,
        Alpha = 0x1906,
        RGB = 0x1907,
        RGBA = 0x1908,
        BGRExt = 0x80E0,
        BGRAExt = 0x80E1,
        Luminance = 0x1909,
        LuminanceAlpha = 0x190A
    }

    /// <summary>
    /// The Unpack members for SwapBytes, RowLength, SkipRows and SkipPixels sit 0x10 below their
    /// Pack pairs, e.g. PackRowLength 0x0D02 and UnpackRowLength 0x0CF2, while the image members
    /// differ by 2, e.g. PackSkipImages 0x806B and UnPackSkipImages 0x806D.
    /// </summary>
    public enum GLPixelStoreType : uint {
        PackSwapBytes = 0x0D00,
        PackRowLength = 0x0D02,
        PackSkipRows = 0x0D03,
        PackSkipPixels = 0x0D04,
        PackAlignment = 0x0D05,
        PackSkipImages = 0x806B,
        PackImageHeight = 0x806C,

        UnpackSwapBytes = 0x0CF0,
        UnpackLSBFirst = 0x0CF1,
        UnpackRowLength = 0x0CF2,
        UnpackSkipRows = 0x0CF3,
        UnpackSkipPixels = 0x0CF4,
        UnpackAlighment = 0x0CF5,
        UnPackSkipImages = 0x806D,
        UnPackImageHeight = 0x806E
    }

    /// <summary>
    /// Smooth shares 0x0B10 with GLOptionType.PointSmooth; Size, SizeRange and SizeGranularity
    /// follow at 0x0B11 to 0x0B13.
    /// </summary>
    public enum GLPoints : uint {
        Smooth = 0x0B10,
        Size = 0x0B11,
        SizeGranularity = 0x0B13,
        SizeRange = 0x0B12
    }

    /// <summary>
    /// Values match GLDrawBufferMode's Front, Back and FrontAndBack, so a uint cast converts these
    /// members either way.
    /// </summary>
    public enum GLPolygonFaceMode : uint {
        Front = 0x0404,
        Back = 0x0405,
        FrontAndBack = 0x0408
    }

    /// <summary>
    /// Point, Line and Fill run 0x1B00 to 0x1B02 in declaration order.
    /// </summary>
    public enum GLPolygonMode : uint {
        Point = 0x1B00,
        Line = 0x1B01,
        Fill = 0x1B02
    }

    /// <summary>
    /// Adjacency and Patches values are hexadecimal, so LinesAdjacency is 10; the four adjacency
    /// members have consecutive values 0x0A to 0x0D, and Patches is 0x0E.
    /// </summary>
    public enum GLPrimativeType : uint {
        /// <summary>
        /// Points is 0, so default(GLPrimativeType) is Points; Points to Polygon run 0 to 9 in
        /// declaration order.
        /// </summary>
        Points = 0x0000,
        Lines = 0x0001,
        LineLoop = 0x0002,
        LineStrip = 0x0003,
        Triangles = 0x0004,
        TriangleStrip = 0x0005,
        TriangleFan = 0x0006,
        Quads = 0x0007,
        QuadStrip = 0x0008,
        Polygon = 0x0009,
        LinesAdjacency = 0x000A,
        LineStripAdjacency = 0x000B,
        TrianglesAdjacency = 0x000C,
        TriangleAdjacency = 0x000D,
        Patches = 0x000E
    }

    /// <summary>
    /// DontCare 0x1100 is declared last but holds the lowest value, and no member is 0, so
    /// default(GLQualityMode) names no member.
    /// </summary>
    public enum GLQualityMode : uint {
        Fastest = 0x1101,
        Nicest = 0x1102,
        DontCare = 0x1100
    }

    /// <summary>
    /// Flat 0x1D00 lies below Smooth 0x1D01 though declared second; neither is 0, so
    /// default(GLShadeModelMode) names no member.
    /// </summary>
    public enum GLShadeModelMode : uint {
        Smooth = 0x1D01,
        Flat = 0x1D00
    }

    /// <summary>
    /// Vendor to Extensions run 0x1F00 to 0x1F03 in declaration order.
    /// </summary>
    public enum GLStringNameType : uint {
        Vendor = 0x1F00,
        Renderer = 0x1F01,
        Version = 0x1F02,
        Extensions = 0x1F03
    }

    public enum GLTexEnvPNameType : uint {
        TextureEnvMode = 0x2200,
        TextureEnvColor = 0x2201
    }

    /// <summary>
    /// Blend shares 0x0BE2 with GLOptionType.Blend, while Modulate and Decal sit at 0x2100 and
    /// 0x2101 and Replace at 0x1E01.
    /// </summary>
    public enum GLTexEnvParamType : uint {
        Modulate = 0x2100,
        Decal = 0x2101,
        Blend = 0x0BE2,
        Replace = 0x1E01
    }

    public enum GLTexEnvTargetType : uint {
        TextureEnv = 0x2300
    }

    /// <summary>
    /// TextureMagFilter 0x2800 sits below TextureMinFilter 0x2801, and the wrap members follow at
    /// 0x2802 and 0x2803.
    /// </summary>
    public enum GLTexParamPNameType : uint {
        TextureMinFilter = 0x2801,
        TextureMagFilter = 0x2800,
        TextureWrapS = 0x2802,
        TextureWrapT = 0x2803,
        TextureBorderColor = 0x1004,
        TexturePriority = 0x8066
    }

    /// <summary>
    /// In these values bit 0 is set for members whose name begins with Linear, and bit 1 for the
    /// mipmap members ending in Linear; e.g. LinearMipmapLinear 0x2703 has both bits,
    /// NearestMipmapNearest 0x2700 neither.
    /// </summary>
    public enum GLTextureFilterType : uint {
        Nearest = 0x2600,
        Linear = 0x2601,
        NearestMipmapNearest = 0x2700,
        LinearMipmapNearest = 0x2701,
        NearestMipmapLinear = 0x2702,
        LinearMipmapLinear = 0x2703
    }

    /// <summary>
    /// The six cube-map faces alternate positive and negative per axis, from PositiveX 0x8515
    /// through NegativeX 0x8516 to NegativeZ 0x851A, so declaration order differs from value order.
    /// </summary>
    public enum GLTextureImageType : uint {
        Texture2D = 0x0DE1,
        ProxyTexture2D = 0x8064,
        Texture1DArray = 0x8C18,
        ProxyTexture1DArray = 0x8C19,
        TextureRectangle = 0x84F5,
        ProxyTextureRectangle = 0x84F7,
        TextureCubeMapPositiveX = 0x8515,
        TextureCubeMapPositiveY = 0x8517,
        TextureCubeMapPositiveZ = 0x8519,
        TextureCubeMapNegativeX = 0x8516,
        TextureCubeMapNegativeY = 0x8518,
        TextureCubeMapNegativeZ = 0x851A,
        ProxyTextureCubeMap = 0x851B,
    }

    /// <summary>
    /// Texture2D, Texture1DArray and TextureRectangle share values with GLTextureImageType, and
    /// Texture1D and Texture2D also match GLOptionType's capability values.
    /// </summary>
    public enum GLTextureType : uint {
        Texture1D = 0x0DE0,
        Texture2D = 0x0DE1,
        Texture3D = 0x806F,
        Texture1DArray = 0x8C18,
        Texture2DArray = 0x8C1A,
        TextureRectangle = 0x84F5,
        TextureCubeMap = 0x8513,
        TextureCubeMapArray = 0x9009,
        TextureBuffer = 0x8C2A,
        Texture2DMultiSample = 0x9100,
        Texture2DMultiSampleArray = 0x9102
    }

    /// <summary>
    /// Members keep GLDataType's values for the unsigned types, so (GLDataType)(uint)UnsignedShort
    /// is GLDataType.UnsignedShort; the values step by 2, from 0x1401 to 0x1403 to 0x1405.
    /// </summary>
    public enum GLUnsignedDataType : uint {
        UnsignedByte = 0x1401,
        UnsignedShort = 0x1403,
        UnsignedInt = 0x1405
    }

    public enum GLVertexArrayType : uint {
        VertexArray = 0x8074,                     // UINT GLArrayType
        NormalArray = 0x8075,                     // UINT GLArrayType
        ColorArray = 0x8076,                      // UINT GLArrayType
        IndexArray = 0x8077,                      // UINT GLArrayType
        TextureCoordArray = 0x8078,               // UINT GLArrayType
        EdgeFlageArray = 0x8079,                  // UINT GLArrayType
        /// <summary>
        /// The size, type, stride and pointer members occupy 0x807A to 0x8093 with gaps, e.g. no
        /// member holds 0x807D or 0x8084.
        /// </summary>
        VertexArraySize = 0x807A,
        VertexArrayType = 0x807B,                 // UINT GLDataType
        VertexArrayStride = 0x807C,
        NormalArrayType = 0x807E,                 // UINT GLDataType
        NormalArrayStride = 0x807F,
        ColorArraySize = 0x8081,
        ColorArrayType = 0x8082,                  // UINT GLDataType
        ColorArrayStride = 0x8083,
        IndexArrayType = 0x8085,                  // UINT GLDataType
        IndexArrayStride = 0x8086,
        TextureCoordArraySize = 0x8088,
        TextureCoordArrayType = 0x8089,           // UINT GLDataType
        TextureCoordArrayStride = 0x808A,
        EdgeFlagArrayStride = 0x808C,
        VertexArrayPointer = 0x808E,
        NormalArrayPointer = 0x808F,
        ColorArrayPointer = 0x8090,
        IndexArrayPointer = 0x8091,
        TextureCoordArrayPointer = 0x8092,
        EdgeFlagArrayPointer = 0x8093,

        /// <summary>
        /// V2F to T4F_C4F_N3F_V4F run consecutively from 0x2A20 to 0x2A2D in declaration order.
        /// </summary>
        V2F = 0x2A20,
        V3F = 0x2A21,
        C4UB_V2F = 0x2A22,
        C4UB_V3F = 0x2A23,
        C3F_V3F = 0x2A24,
        N3F_V3F = 0x2A25,
        C4F_N3F_V3F = 0x2A26,
        T2F_V3F = 0x2A27,
        T4F_V4F = 0x2A28,
        T2F_C4UB_V3F = 0x2A29,
        T2F_C3F_V3F = 0x2A2A,
        T2F_N3F_V3F = 0x2A2B,
        T2F_C4F_N3F_V3F = 0x2A2C,
        T4F_C4F_N3F_V4F = 0x2A2D
    }

    /// <summary>
    /// The members keep GLDataType's values for Short, Int, Float and Double, so a GLDataType such
    /// as Byte cast into this type gives an unnamed value.
    /// </summary>
    public enum GLVertexPointerDataType : uint {
        Short = 0x1402,                 // UINT GLDataType
        Int = 0x1404,                   // UINT GLDataType
        Float = 0x1406,                 // UINT GLDataType
        Double = 0x140A                 // UINT GLDataType
    }
}
