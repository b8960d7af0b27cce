// Замена ткача ReactiveUI.Fody (пакет не раздаётся): сеттер каждого автосвойства с [Reactive]
// в наследнике ReactiveObject идёт через IReactiveObjectExtensions.RaiseAndSetIfChanged.
using System.Collections.Generic;
using System.Linq;
using Fody;
using Mono.Cecil;
using Mono.Cecil.Cil;

public class ModuleWeaver : BaseModuleWeaver
{
    public override void Execute()
    {
        foreach (var type in ModuleDefinition.GetTypes())
        {
            var reactiveObject = FindReactiveObject(type);
            if (reactiveObject == null)
                continue;

            var raiseAndSetIfChanged = ModuleDefinition.ImportReference(reactiveObject.Module
                .GetType("ReactiveUI.IReactiveObjectExtensions").Methods
                .Single(method => method.Name == "RaiseAndSetIfChanged"));

            // This stub rewrites only setters of [Reactive] properties. ReactiveUI.Fody also
            // weaves [ObservableAsProperty] properties, which are left unchanged here.
            foreach (var property in type.Properties.Where(property => property.SetMethod != null
                && property.CustomAttributes.Any(attribute => attribute.AttributeType.FullName == "ReactiveUI.Fody.Helpers.ReactiveAttribute")))
            {
                var backingField = type.Fields.Single(field => field.Name == $"<{property.Name}>k__BackingField");
                var call = new GenericInstanceMethod(raiseAndSetIfChanged);
                call.GenericArguments.Add(type);
                call.GenericArguments.Add(property.PropertyType);

                var setter = property.SetMethod;
                setter.Body.Instructions.Clear();
                setter.DebugInformation.SequencePoints.Clear();
                var il = setter.Body.GetILProcessor();
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Ldarg_0);
                il.Emit(OpCodes.Ldflda, backingField);
                il.Emit(OpCodes.Ldarg_1);
                il.Emit(OpCodes.Ldstr, property.Name);
                il.Emit(OpCodes.Call, call);
                il.Emit(OpCodes.Pop);
                il.Emit(OpCodes.Ret);
            }
        }
    }

    public override IEnumerable<string> GetAssembliesForScanning() => Enumerable.Empty<string>();

    /// <summary>
    /// ReactiveObject среди предков типа, иначе null
    /// </summary>
    private static TypeDefinition FindReactiveObject(TypeDefinition type)
    {
        for (var baseType = type.BaseType?.Resolve(); baseType != null; baseType = baseType.BaseType?.Resolve())
        {
            if (baseType.FullName == "ReactiveUI.ReactiveObject")
                return baseType;
        }
        return null;
    }
}
