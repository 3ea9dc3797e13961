/*
 * Reads ID, mark_string and title_name, then guide_images as an Int32 count and that many strings,
 * and calls Fix. A count of 0 leaves guide_images empty.
 */
using System.IO;
public class PictureGuideObj_c
{
    public static void Init( PictureGuideObj _csv, System.IO.BinaryReader _br )
    {
        _csv.ID = _br.ReadInt32();
        _csv.mark_string = _br.ReadString();
        _csv.title_name = _br.ReadString();
        {
            int _len  = _br.ReadInt32();
            _csv.guide_images = new string[_len];
            for(int i=0;i<_len;i++) 
            {
            _csv.guide_images[i] = _br.ReadString(); 
            }
        }
        _csv.Fix();
    }
}
