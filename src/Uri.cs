using System;

namespace Syvoto.VisualStudio.ColladaNet
{
    public class Uri
    {
        public static string Collada2Windows( string colladaUri )
        {
            string ret = colladaUri;

            ret = ret.Replace( "file:///", "" );
            // Only "%20" is decoded; any other percent escape stays as it is.
            ret = ret.Replace( "%20", " " );
            ret = ret.Replace( "/", "\\" );

            return ret;
        }

        public static string Windows2Collada( string windowsPath )
        {
            string ret = windowsPath;

            ret = ret.Replace( "\\", "/" );
            ret = "file:///" + ret;

            return ret;
        }
    }
}
