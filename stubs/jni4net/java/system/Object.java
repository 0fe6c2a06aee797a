// Stand-in for jni4net's Java runtime (no registry serves it here): written from its callers.
package system;

/** Java base of the proxies of .NET objects: keeps the GC handle of the .NET object it stands for. */
public class Object implements net.sf.jni4net.inj.IClrProxy {
    long clrHandle;
}
