/*
 * Enumerations shared across the program: download target kinds, indexes of download file slots,
 * and numbered failure causes.
 */
namespace JS_Visual_Programmer
{
    public enum TYPE_DOWNLOADE
    {
        DAP = 0,
        Custom,
        BOOT,
        Version
    }

    public enum TYPE_DOWNLOADE_FILE_INDEX
    {
	    /// <summary>
	    /// Members count up from 0, so BOOT_FILE_DRIVER is 7 and DAP_FILE_TOTAL is 11.
	    /// </summary>
	    FLASH_FILE_CMD    = 0,
		FLASH_FILE_TABLE,
		FLASH_FILE_NVR,
		FLASH_FILE_DRIVER,
		FLASH_FILE_SHORT,
		FLASH_FILE_CODE,
		FLASH_FILE_TOTAL,
		BOOT_FILE_DRIVER,
		BOOT_FILE_TOTAL,
		DAP_FILE_DRIVER,
		DAP_FILE_CODE,
		DAP_FILE_TOTAL,
	}

    /// <summary>
    /// Failure causes that BurnInterface keeps in error and HandlingError prints.
    /// </summary>
    public enum HANDLE_ERROR
    {
        /// <summary>
        /// Numbering starts at 1, so the causes run 1 through 8 and 0 matches no named cause.
        /// </summary>
        INIT_ERROR = 1,
        CHIP_ERASE_ERROR,
        DOWNLOAD_FILE_ERROR,
        Get_CRC_ERROR,
        VERIFY_ERROR,
        BOOT_PERMISSION_GET,
        UPDATE_ERROR,
        TIMEOUT,
    }
}
