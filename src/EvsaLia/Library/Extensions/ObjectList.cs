/*
 * Declares a list of untyped objects that inherits all its behavior from List<object>.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvsaLia.Library.Extensions
{
    public class ObjectList : List<object>
    {
    }
}
