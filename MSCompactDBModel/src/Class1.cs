/*
 * Declares an empty public class that has no members and does nothing.
 */
namespace MSCompactDBModel
{
    public class Class1
    {
    }
}
