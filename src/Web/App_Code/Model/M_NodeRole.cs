/*
 * Declares a model class in EvreTix.Model that has no members.
 */
namespace EvreTix.Model
{
    public class M_NodeRole
    {
    }
}
