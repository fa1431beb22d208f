/*
 * Holds one shared instance each of the backup helper and the XML document controller, which the
 * rest of the code reaches through static fields.
 */
namespace Sage;
public class ClassBuilders
{
	public static Common_Class _Common_Class = new Common_Class();
	public static docController _docController = new docController();
}
