namespace Norlebex.MobileApps.HardwareAbstraction.Serialization
{
    using Norlebex.MobileApps.HardwareAbstraction.Serialization.Types;
    
    using IList = System.Collections.Generic.IList<byte>;
    using List = System.Collections.Generic.List<byte>;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum ACK_T : byte
    {
        ACK = 0,
        NACK = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum ACTIVATE_FLAGS1_T : byte
    {
        LOAD_CONST = 1,
        LOAD_FIT_ONCE = 2,
        LOAD_FIT_N = 4,
        LOAD_FIT_MIXED = 8,
        LOAD_FIT_N_AND_FIT_MIXED = 12,
        LOAD_FIT_ONCE_AND_FIT_N_AND_FIT_MIXED = 14,
        LOAD_ALL_DATA_TYPES = 15,
        NO_FLAG_SET = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum ACTIVATE_FLAGS2_T : byte
    {
        PLAY_USER_SEL_BEEP = 1,
        MUTE_HI = 2,
        DO_FAST_TRANSITION = 4,
        PLAY_USER_SEL_BEEP_AND_DO_FAST_TRANSITION = 5,
        MUTE_HI_AND_DO_FAST_TRANSITION = 6,
        PLAY_USER_SEL_BEEP_AND_MUTE_HI_AND_DO_FAST_TRANSITION = 7,
        HABS_RESET = 8,
        NON_INTERRUPTIBLE = 16,
        USER_INITIATED = 32,
        NO_FLAG_SET = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum AUDIOPATH_ACOUSTIC_T : byte
    {
        OMNIENV = 0,
        ACOUSTICPHONE = 1,
        OMNIENVSIDE = 2,
        DIRFD = 3,
        DIRFDBACK = 4,
        OMNIBACKENV = 5,
        OMNI3RDENV = 6,
        BINBF = 7,
        NONE = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum AUDIOPATH_LINKOUTPUT_T : byte
    {
        OMNI = 0,
        DIRTD = 1,
        CROS_DIRTD = 2,
        TCOIL = 3,
        OMNIBACK = 4,
        OMNI3RD = 5,
        NONE = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum AUDIOPATH_NONACOUSTIC_T : byte
    {
        TCOIL = 0,
        AUDIOIN = 1,
        CONTRA_OMNIENV = 2,
        CONTRA_ACOUSTICPHONE = 3,
        CONTRA_OMNIENVSIDE = 4,
        CONTRA_DIRTD = 5,
        CONTRA_TCOIL = 6,
        CROS_OMNIENV = 7,
        CROS_DIRTD = 8,
        ACCESSORY = 9,
        NONE = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum AUTOMAT_STATE_T : byte
    {
        MIXED_FRACTION_ACTIVE = 0,
        EXCLUSIVE_AS_ACTIVE = 1,
        NO_EXCLUSIVE_AS_ACTIVE = 2,
        MIXED_FRACTION_UNKNOWN = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum BAS_SPATIAL_T : byte
    {
        BAS_SPATIAL_FRONT = 0,
        BAS_SPATIAL_RIGHT = 3,
        BAS_SPATIAL_LEFT = 4,
        BAS_SPATIAL_BACK = 7,
        BAS_SPATIAL_NO_TARGET = 8,
        BAS_SPATIAL_DISENGAGED = 9,
        BAS_SPATIAL_UNKNOWN = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum BATT_STATE_T : byte
    {
        NORMAL = 0,
        WARNING = 1,
        EOL = 2,
        FITTING_MARGIN_LEVEL = 3,
        UNDEFINED = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum BOOL_T : byte
    {
        TRUE = 1,
        FALSE = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum CRC_POL_T : byte
    {
        CRC8 = 0,
        CRC32 = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DATALOGGING_ITEM_DATASEGMENT_T : byte
    {
        SEGMENT0 = 0,
        SEGMENT1 = 1,
        SEGMENT2 = 2,
        SEGMENT3 = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DATALOGGING_ITEM_T : byte
    {
        GENERALUSAGEDATA = 0,
        USAGETIME = 1,
        CORRECTION1 = 2,
        CORRECTION2 = 3,
        ADJUSTMENTS1 = 4,
        ADJUSTMENTS2 = 5,
        ACCMAN = 6,
        SPAREITEM = 7,
        BAS = 8,
        GHOSTAUTOMATUSAGE = 9,
        ABLOGDATA = 10,
        RECHARGECYCLES = 11,
        RECHARGEABLEINTERNALS = 12,
        AOC = 13,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DATALOGGING_OPEN_WRITE_SESSION_T : byte
    {
        TRUE = 1,
        FALSE = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DATALOGGING_START_STOP_T : byte
    {
        START = 1,
        STOP = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DATALOGGING_STATUS_T : byte
    {
        OK = 0,
        ERROR_STARTSTOP_FAILED = 1,
        ERROR_STARTSTOP_TIMED_OUT = 2,
        ERROR_ENGINE_IS_RUNNING = 3,
        ERROR_STORE_FAILED = 4,
        ERROR_RESTORE_FAILED = 5,
        ERROR_INIT_JOURNAL_FAILED = 6,
        ERROR_LOAD_BOOTINFO_FAILED = 7,
        ERROR_READWRITE_JOURNAL_FAILED = 8,
        ERROR_INVALID_ITEM_REQUESTED = 9,
        ERROR_WRONG_NUMBER_OF_BYTES_REQUESTED = 10,
        ERROR_WRITE_SESSION_IS_CLOSED = 11,
        ERROR_DIRTY_ITEMS_FOUND = 12,
        ERROR_INVALID_SEGMENT = 13,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DATALOGGING_STORE_RESTORE_T : byte
    {
        STORE = 1,
        RESTORE = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DEVICE_CMD_T : byte
    {
        SMI1_INIT = 0,
        SMI1_RESET = 1,
        SMI1_WR = 2,
        SMI2_INIT = 16,
        SMI2_RESET = 17,
        SMI2_WR = 18,
        SMI3_INIT = 32,
        SMI3_RESET = 33,
        SMI3_WR = 34,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum DSP_FREEZE_STATE_T : byte
    {
        NORMAL = 0,
        FROZEN = 1,
    }

    public enum DeviceObjectId : ushort
    {
        Undefined = 0,
        ReceiverId = 10,
        ImplantLockState = 27,
        ImplantInfo = 28,
        HeliosPifAddress = 100,
        GhostAutomatState = 65520,
        BasSpatial = 65504,
        AutomatIndex = 65008,
        AutomatState = 64992,
        EndUserProgram = 64976,
        DeviceDataLogging = 64752,
        UserDataLogging = 64736,
        AcclimatizationDataLogging = 64720,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum ERROR_CATEGORY_T : byte
    {
        COMMUNICATION = 0,
        EXCEPTION = 1,
        UNKNOWN = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum ERROR_CODE_T : byte
    {
        NONE = 0,
        QUEUE = 1,
        MEMORY = 2,
        TIMEOUT = 3,
        SEQUENCE = 4,
        CRC = 5,
        ID = 6,
        RX_IF = 7,
        VERSION = 8,
        LENGTH = 9,
        DESTINATION = 10,
        UNKNOWN_ID = 11,
        EXCEPTION_T_NO_MEMORY = 129,
        EXCEPTION_T_INVALID_DATA_ACCESS = 130,
        EXCEPTION_T_UNEXPECTED_HW_STATE = 131,
        EXCEPTION_T_ILLEGAL_CONFIGURATION = 132,
        EXCEPTION_T_MPO_PROTECTION = 133,
        EXCEPTION_T_SW_TIMER_RELEASE_ERROR = 134,
        EXCEPTION_T_WD_RELOAD_ERROR = 135,
        EXCEPTION_T_DSP_ERROR = 136,
        EXCEPTION_T_IRQ_WITHOUT_HANDLER = 137,
        EXCEPTION_T_CHAINED_ALLOC_ERROR = 138,
        EXCEPTION_T_DAC_INITIALIZATION_ERROR = 139,
        EXCEPTION_T_REGPROT_ERROR = 140,
        EXCEPTION_T_MUTUALLY_EXCLUSIVE_HIBAN_UC = 141,
        EXCEPTION_T_WATCHDOG_CALLBACK = 142,
        EXCEPTION_T_DLL_SMI_ERROR = 143,
        EXCEPTION_T_FILE_OPENCLOSE_ERROR = 144,
        EXCEPTION_T_FILE_ACCESS_ERROR = 145,
        EXCEPTION_T_INSTANCE_NOT_INITIALIZED = 146,
        EXCEPTION_T_CP_ERROR = 147,
        EXCEPTION_T_ILLEGAL_RAM_WRITE_DETECTED = 148,
        EXCEPTION_T_SUPERVISED_TIMEOUT = 149,
        EXCEPTION_T_TIMER_START_ERROR = 150,
        EXCEPTION_T_GMR_UNKNOWN_POWER_PIN = 151,
        EXCEPTION_T_SYSTICK_IMPOSSIBLE_RELOAD = 152,
        EXCEPTION_T_MAIN_WAIT_ON_RESET = 153,
        EXCEPTION_T_ASSERT_HALT = 154,
        EXCEPTION_T_CADC_BUSY = 155,
        EXCEPTION_T_SHUTDOWN = 156,
        EXCEPTION_T_POWER_CYCLE = 157,
        EXCEPTION_T_INVALID_TUNING = 158,
        EXCEPTION_T_HIBAN_COMMON_Q_FULL = 159,
        EXCEPTION_T_MARCONI_POWER_FAIL = 160,
        EXCEPTION_T_MARCONI_OTHER_FAILS = 161,
        EXCEPTION_T_AOCMONITOR_MBOX_ERROR = 163,
        EXCEPTION_T_AOCMONITOR_TIMER_ERROR = 164,
        EXCEPTION_T_DSP_ACCESS_WHILE_MUTE = 165,
        EXCEPTION_T_BWNC_TIMER_START_ERROR = 166,
        EXCEPTION_T_AZC_TIMER_START_ERROR = 167,
        EXCEPTION_T_HARD_FAULT = 168,
        EXCEPTION_T_AUDIO_PATH = 169,
        EXCEPTION_T_MARCONI_SMI_RESET_ERROR = 170,
        EXCEPTION_T_MARCONI_HOST_ASSERT = 171,
        EXCEPTION_T_DSP_PARAM_UPDATE_TIMEOUT = 172,
        EXCEPTION_T_OS_ERR_STACK = 173,
        EXCEPTION_T_OS_ERR_OTHER = 174,
        EXCEPTION_T_AOCMONITOR_OTHER_ERROR = 175,
        EXCEPTION_T_ACCEL_INITIALIZATION_ERROR = 176,
        EXCEPTION_T_ACCEL_TIMEOUT = 177,
        EXCEPTION_T_DSPMBOX = 178,
        EXCEPTION_T_DSP_RAMP_TIMEOUT = 179,
        UNKNOWN = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum ERROR_MODULE_T : byte
    {
        NONE = 0,
        LLC = 1,
        HP = 2,
        CMDHP = 3,
        SURVEILLANCE = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum EXCL_AS_TRIGGER_ALLROUND_AUTO_T : byte
    {
        EXCL_AS_MUSIC = 0,
        EXCL_AS_CAR = 1,
        EXCL_AS_ASZ = 2,
        EXCL_AS_NO_TRIGGER = 3,
        EXCL_AS_NO_TRIGGER_ANNIHILATED = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum FITTING_STATE_T : byte
    {
        STD_FITTING = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum GFT_STATUS_T : byte
    {
        OK = 0,
        IGNORED = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum HI_SIDE_T : byte
    {
        UNSPEC = 0,
        LEFT = 1,
        RIGHT = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum HP_TEST_EVENT_T : byte
    {
        BUTTON = 0,
        POWER_MANAGEMENT = 1,
        SNIFFER = 2,
        GMR = 3,
    }

    public interface IDeviceObject
    {
        ushort ObjectId { get; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum IMPLANT_LOCK_STATE_T : byte
    {
        UNKNOWN = 0,
        UNLOCKED = 1,
        LOCKED = 2,
        LOCKED_AND_STIMULATING = 3,
        LOCKED_WRONG_IMPLANT = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum LINK_STATUS_T : byte
    {
        DOWN = 0,
        WAIT = 1,
        UP = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum LOCATION_T : byte
    {
        RAM = 0,
        NVM = 1,
        RAM_AND_NVM = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum MODE_T : byte
    {
        WRITE_ONLY = 0,
        READ_ONLY = 1,
        READ_WRITE = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum MUTE_T : byte
    {
        ON = 0,
        OFF = 1,
        KEEP = 2,
        CROS_ON = 3,
        CROS_OFF = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum NOISE_BANDPASS_ENABLE_T : byte
    {
        DISABLED = 0,
        ENABLED = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum NVM_PAGE_T : byte
    {
        SIZE128 = 0,
        SIZE256 = 1,
        SIZE512 = 2,
        SIZE1024 = 3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum POWERMAN_BSOC_BATTERY_STATE_T : byte
    {
        OK = 0,
        EOL_1 = 1,
        EOL_2 = 2,
        EOL_3 = 3,
        SHUTDOWN = 4,
        UNDEFINED = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum REG_T : byte
    {
        PSAT = 0,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum RW_LOCATION_MASK_T : byte
    {
        RESERVED = 1,
        WRITE = 2,
        NVM = 4,
        RAM = 8,
        ADDR = 16,
        NETIDS = 32,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum RW_LOCATION_T : byte
    {
        DEV_ADDR_AND_NET_IDS_READ_NVM = 52,
        DEV_ADDR_AND_NET_IDS_READ_RAM = 56,
        DEV_ADDR_AND_NET_IDS_WRITE_NVM = 54,
        DEV_ADDR_AND_NET_IDS_WRITE_RAM = 58,
        DEV_ADDR_AND_NET_IDS_WRITE_RAM_AND_NVM = 62,
        DEV_ADDR_WRITE_NVM = 22,
        DEV_ADDR_WRITE_RAM = 26,
        DEV_ADDR_WRITE_RAM_AND_NVM = 30,
        NET_IDS_WRITE_NVM = 38,
        NET_IDS_WRITE_RAM = 42,
        NET_IDS_WRITE_RAM_AND_NVM = 46,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum RW_T : byte
    {
        READ = 0,
        WRITE = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum SET_T : byte
    {
        OFF = 0,
        ON = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum SOUND_TYPE_T : byte
    {
        SINE = 0,
        SAWTOOTH = 1,
        WARBLETONE = 2,
        NOISE = 3,
        POLYGENMELODY = 4,
        POLYGENCHORD = 5,
        VOICEMESSAGE = 6,
        SOUNDSEQUENCE = 7,
        SINEUSERDEFINED = 8,
        NOISEUSERDEFINED = 9,
        WARBLEUSERDEFINED = 10,
        NONE_NO_INTERRUPT = 254,
        NONE = 255,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum SPD5_ERROR_CODE_T : byte
    {
        RAM_BASE = 1,
        POWER_BASE = 2,
        BATTERY_BASE = 3,
        I2C_BASE = 4,
        INTEGRITY_BASE = 5,
        PARAMS_BASE = 6,
        ATE_BASE = 7,
        CRC_BASE = 8,
        EXCEPTION_BASE = 9,
        PALIO_RELATED_SPD5_BASE = 10,
        PALIO_BASE = 11,
        PALIO2_BASE = 12,
        MISCELLANEOUS_BASE = 13,
        MISCELLANEOUS2_BASE = 14,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum STATUS_T : byte
    {
        OK = 0,
        ERROR = 1,
        NOT_AVAILABLE = 2,
        TIMEOUT = 3,
        BUSY = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum TEST_COMMAND_T : byte
    {
        PARAM2_MARCONI_LISTEN = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum TEST_STATE_T : byte
    {
        NONE = 0,
        CURRENT_MIN = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum TRANSACTION_STATE_T : byte
    {
        CLOSED = 0,
        OPEN = 1,
        UPDATE_OPEN = 2,
        UPDATE_READY = 3,
        UPDATE_REPLACED = 4,
        UPDATE_RETRY = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum US_EASY_TRIGGER_T : byte
    {
        GMR = 0,
        SNIFFER_TCOIL = 1,
        SNIFFER_AI = 2,
        CONTRA_GMR = 3,
        CONTRA_SNIFFER_TCOIL = 4,
        CONTRA_SNIFFER_AI = 5,
        WSS_ID_ACCESSORY_NOTIF = 6,
        WSS_ID_ACCESSORY_A2DP_TV = 7,
        WSS_ID_ACCESSORY_A2DP_MIC = 8,
        WSS_ID_ACCESSORY_A2DP_STRM = 9,
        WSS_ID_ACCESSORY_JACK = 10,
        WSS_ID_ACCESSORY_PC_STRM = 11,
        WSS_ID_ACCESSORY_T_COIL = 12,
        WSS_ID_ACCESSORY_FM_DM = 13,
        WSS_ID_ACCESSORY_DM_I2S = 14,
        WSS_ID_ACCESSORY_HFP = 15,
        WSS_ID_ACCESSORY_HFP_WBS = 16,
        WSS_ID_ACCESSORY_MYPHONE = 17,
        NUM_OF_TRIGGERS = 18,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum VERIFY_STATUS_T : byte
    {
        OK = 0,
        FAILED = 1,
        CRC_NONEXIST_FILE = 2,
        CRC_ERROR_FAT = 3,
        CRC_ERROR_FILE = 4,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum VERIFY_T : byte
    {
        FAT = 0,
        FAT_FILE = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("T4", "VS2010")]
    public enum VNVM_T : byte
    {
        RATIO3_FULLCLK_BYPASSDISABLED = 0,
        RATIO3_FULLCLK_BYPASSENABLED = 1,
        RATIO3_CLKDIV4_BYPASSDISABLED = 2,
        RATIO3_CLKDIV4_BYPASSENABLED = 3,
        RATIO2_FULLCLK_BYPASSDISABLED = 4,
        RATIO2_FULLCLK_BYPASSENABLED = 5,
        RATIO2_CLKDIV4_BYPASSDISABLED = 6,
        RATIO2_CLKDIV4_BYPASSENABLED = 7,
    }
    
} // namespace
