/*
 * Describes a token that shows a date, time or temperature in a format chosen from DateTimeType.
 * It serializes as the shared header followed by one byte holding the format's ordinal.
 */
using System.IO;

namespace TokenLibrary.Token
{
    class TokenDateTime : Token
    {
        #region Declaration

        public enum DateTimeType
        {
            dtTempC,
            dtTempF,
            dtShortTempC,
            dtShortTempF,
            dtLongDate,
            dtShortDate,
            dt24Hour,
            dt12Hour,
            dtShortTime,
            dtShortDayName,
            dtLongdayName,
            dtShortTime12,
            dtShortTime12pm,
            dtShortMonthName,
            dtLongMonthName,
            dtMonDYYYY
        }

        /// <summary>
        /// The constructor overwrites this dt24Hour default with dtLongDate.
        /// </summary>
        private DateTimeType m_DateTimeType = DateTimeType.dt24Hour;

        public DateTimeType TokenContentType
        {
            get { return m_DateTimeType; }
            set { this.m_DateTimeType = value; }
        }

        #endregion

        public TokenDateTime()
            : base()
        {
            this.TokenType = 0;
            this.m_DateTimeType = DateTimeType.dtLongDate;
        }

        public override MemoryStream WriteToStream()
        {
            MemoryStream ms = WriteHeaderToStream();
            BinaryWriter writer = new BinaryWriter(ms);
            // The cast writes the enum ordinal; dtLongDate, for example, is written as 4. The
            // writer is not disposed, because disposing it would close ms before it is returned.
            writer.Write((byte)m_DateTimeType);
            return ms;
        }


    }
}
