// Assembly-level attributes of the stand-in library.
[assembly: System.Reflection.AssemblyTitle("Stubs: stand-ins for outside code that no registry serves")]
