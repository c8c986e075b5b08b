/*
 * Adds no behaviour or data beyond its FXObject base constructor.
 */
namespace ezMELibrary.MEDClasses
{
    public class HoldFX : FXObject
    {
        public HoldFX(SpriteObject Owner)
            : base(Owner)
        {
        }
    }
}
