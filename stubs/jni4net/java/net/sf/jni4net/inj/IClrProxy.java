// Stand-in for jni4net's Java runtime (no registry serves it here): written from its callers.
package net.sf.jni4net.inj;

/** Marks a Java object that stands for a .NET object. */
public interface IClrProxy {
}
