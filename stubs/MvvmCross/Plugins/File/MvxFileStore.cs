// Stand-in for MvvmCross, written from the app's callers: the file plugin over System.IO.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace MvvmCross.Plugins.File
{
  public interface IMvxFileStore
  {
    void EnsureFolderExists( string folderPath );
    void WriteFile( string path, IEnumerable<byte> contents );
    bool Exists( string path );
    bool TryReadBinaryFile( string path, out byte[] contents );
    string PathCombine( string items0, string items1 );
    bool TryCopy( string from, string to, bool overwrite );
  }

  /// <summary>A relative path is taken from the app's files folder, which the platform hands in; an absolute one is used as it is.</summary>
  public class MvxFileStore : IMvxFileStore
  {
    readonly string mtRootFolder;

    public MvxFileStore( string ptRootFolder )
    {
      mtRootFolder = ptRootFolder;
    }

    string FullPath( string ptPath )
    {
      return ( Path.Combine( mtRootFolder, ptPath ) );
    }

    public void EnsureFolderExists( string folderPath )
    {
      Directory.CreateDirectory( FullPath( folderPath ) );
    }

    public void WriteFile( string path, IEnumerable<byte> contents )
    {
      System.IO.File.WriteAllBytes( FullPath( path ), contents.ToArray() );
    }

    public bool Exists( string path )
    {
      return ( System.IO.File.Exists( FullPath( path ) ) );
    }

    public bool TryReadBinaryFile( string path, out byte[] contents )
    {
      contents = Exists( path ) ? System.IO.File.ReadAllBytes( FullPath( path ) ) : null;
      return ( contents != null );
    }

    public string PathCombine( string items0, string items1 )
    {
      return ( Path.Combine( items0, items1 ) );
    }

    public bool TryCopy( string from, string to, bool overwrite )
    {
      try
      {
        System.IO.File.Copy( FullPath( from ), FullPath( to ), overwrite );
        return ( true );
      }
      catch ( IOException )
      {
        return ( false );
      }
    }
  }
}
