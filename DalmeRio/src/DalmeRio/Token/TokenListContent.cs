using TokenLibrary.MEProTokenCtrls;

namespace DalmeRio.Token
{
    /// <summary>
    /// The token list a GPC page becomes (GPCContent.ToTokenListContent), sent to the sign as a
    /// token. It is the token library's TokenContent record.
    /// </summary>
    public class TokenListContent : TokenContent
    {
        public TokenListContent()
            : base()
        {
        }

        public TokenListContent(int w, int h)
            : base(w, h)
        {
        }
    }
}
