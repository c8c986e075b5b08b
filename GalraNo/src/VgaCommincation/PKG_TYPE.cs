namespace GalraNo.VgaCommincation
{
    /// <summary>
    /// First body byte of the controller's control packages (TransferModule.receiveStream). None
    /// takes a value of the one-byte reply tags ClientPackageMgr queues (0x0a, 0x0c, 0x0e, 0x11,
    /// 0x13, 0x15, 0x1d, 0x2b).
    /// </summary>
    public enum PKG_TYPE
    {
        PACK_NACK = 0x04,               // resend: Int32 package number follows
        CP_ERROR_PKG = 0x05,            // resend from: Int32 package number follows
        PACK_ACK_3 = 0xFB,
        CP_MSGBOX_QUERY = 0xFD,         // Int32 text length, text, Int32 caption length, caption
        PACK_ACK = 0xFE,
        MULTI_PACKAGES_CONTENT = 0xFF   // command finished
    }
}
