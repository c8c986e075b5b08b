namespace ezMELibrary.MEDClasses
{
    /// <summary>
    /// Line animation settings of a text object. The text objects create one and then set their
    /// field to null; nothing reads it.
    /// </summary>
    public class TextAnimate
    {
    }
}
