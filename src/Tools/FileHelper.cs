/*
 * Finds the executable's directory and loads images. A failed image load is reported in a message
 * box and returns null instead of throwing.
 */
using System;
using System.Drawing;

namespace Tools
{
	public class FileHelper
	{
        public FileHelper()
		{

		}

        public string GetPath()
        {
            // Directory of the running assembly's first module, with no trailing separator, so
            // callers add one.
            return System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
        }

        
        public Image ReadImage(string filename)
        {

            Image temp = null;

            try
            {
                // GDI+ under Mono takes no backslashes; on Windows the separator is one, so nothing changes.
                temp = new Bitmap(filename.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message, "Error");
            }
            return temp;
        }
		
	}

}
