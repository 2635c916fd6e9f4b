// Rewrites pointers to function pointers (delegate*<void>*) into pointers to native int in an
// assembly's signatures: Debian's Mono 6.8 aborts when its JIT meets such a pointer type. Both are
// pointer-sized, and a call through a loaded function pointer keeps its own call-site signature.
using Mono.Cecil;
using Mono.Cecil.Cil;

// The assembly named by the first argument is rewritten in place.
string path = args[0];
// Symbols are read and written only when a .pdb sits next to the assembly, so a file without one
// is written without symbols.
bool symbols = File.Exists(Path.ChangeExtension(path, ".pdb"));
using var module = ModuleDefinition.ReadModule(path, new ReaderParameters { ReadWrite = true, ReadSymbols = symbols });
TypeReference nativeInt = module.TypeSystem.IntPtr;

// Fix rebuilds a pointer, by-ref or pinned type only when something inside it changed, and
// otherwise returns the same reference. For example, delegate*<void>** recurses into
// delegate*<void>*, which becomes IntPtr*, so the whole type becomes IntPtr**. A bare
// function-pointer type reaches the default case and is kept.
TypeReference Fix(TypeReference type)
{
    switch (type)
    {
        case PointerType pointer:
            TypeReference element = pointer.ElementType is FunctionPointerType ? nativeInt : Fix(pointer.ElementType);
            return element == pointer.ElementType ? type : new PointerType(element);
        case ByReferenceType reference:
            TypeReference referenced = Fix(reference.ElementType);
            return referenced == reference.ElementType ? type : new ByReferenceType(referenced);
        case PinnedType pinned:
            TypeReference held = Fix(pinned.ElementType);
            return held == pinned.ElementType ? type : new PinnedType(held);
        default:
            return type;
    }
}

void FixSignature(IMethodSignature method)
{
    method.MethodReturnType.ReturnType = Fix(method.ReturnType);
    foreach (ParameterDefinition parameter in method.Parameters)
    {
        parameter.ParameterType = Fix(parameter.ParameterType);
    }
}

// GetTypes also yields nested types, so their fields and methods are rewritten too.
foreach (TypeDefinition type in module.GetTypes())
{
    foreach (FieldDefinition field in type.Fields)
    {
        field.FieldType = Fix(field.FieldType);
    }
    foreach (MethodDefinition method in type.Methods)
    {
        FixSignature(method);
        if (!method.HasBody)
        {
            continue;
        }
        foreach (VariableDefinition variable in method.Body.Variables)
        {
            variable.VariableType = Fix(variable.VariableType);
        }
        foreach (Instruction instruction in method.Body.Instructions)
        {
            switch (instruction.Operand)
            {
                // This case must come before the TypeReference case, because a function-pointer
                // type is itself a TypeReference and Fix would keep it unchanged.
                case FunctionPointerType:
                    instruction.Operand = nativeInt;
                    break;
                case TypeReference operand:
                    instruction.Operand = Fix(operand);
                    break;
                // Definitions in this module are already rewritten by the loops above. Only
                // references to members declared elsewhere have their signatures and field types
                // fixed in place here.
                case MethodReference called when called is not MethodDefinition:
                    FixSignature(called);
                    break;
                case FieldReference field when field is not FieldDefinition:
                    field.FieldType = Fix(field.FieldType);
                    break;
            }
        }
    }
}
module.Write(new WriterParameters { WriteSymbols = symbols });
