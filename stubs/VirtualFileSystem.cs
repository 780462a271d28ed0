// Stand-in for the Galralin framework: the assemblies whose embedded files make up the virtual file system.
using System.Collections.Generic;
using System.Reflection;

namespace Ixtetor.Galralin.VirtualFileSystem;

public class GalralinVirtualFileSystemOptions
{
    public VirtualFileSetList FileSets { get; } = new VirtualFileSetList();
}

/// <summary>
/// An embedded file stands under the virtual path of its manifest name, dots read as folders.
/// </summary>
public class VirtualFileSetList : List<Assembly>
{
    public void AddEmbedded<T>()
    {
        Add(typeof(T).Assembly);
    }
}
