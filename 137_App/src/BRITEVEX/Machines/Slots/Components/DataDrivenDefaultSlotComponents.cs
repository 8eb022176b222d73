// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.DataDrivenDefaultSlotComponents is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components
{
    public partial class DataDrivenDefaultSlotComponents
    {
        public DataDrivenDefaultSlotComponents() { }
        public virtual void AppendAs(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void AppendAs<T1, T2>() { }
        public virtual void Append(global::System.Type arg0) { }
        public virtual void Append<T>() { }
        public virtual void Append<T>(global::System.Action<dynamic> arg0) { }
        public virtual dynamic BingorillaBonusGameConstants { get; set; }
        public virtual dynamic BonusResourceKeys { get; set; }
        public virtual dynamic CommonAnalyzeEvents { get; set; }
        public virtual void ConfigureMerge<T>(global::System.Action<dynamic> arg0) { }
        protected virtual void Configure() { }
        public virtual void Configure<T>(global::System.Action<dynamic> configureFeatureBuilder) { }
        public DataDrivenDefaultSlotComponents(global::BRITEVEX.Machines.Slots.ComponentFactory controllerContext, global::BRITEVEX.Machines.Slots.Components.Infra.SlotContext slotContext) { }
        public virtual dynamic DefaultMultiEngineId { get; set; }
        public virtual dynamic GamePlayEvents { get; set; }
        public virtual void InsertInsteadOf(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void InsertInsteadOf<T1, T2>() { }
        public virtual int JackpotLineIndicationTimeSec { get; set; }
        public virtual dynamic MightySilverbackConstants { get; set; }
        public virtual dynamic PinataConstants { get; set; }
        public virtual dynamic RapidFireMiniGameConstants { get; set; }
        protected virtual void RegisterSlotTypesInternal(global::Autofac.ContainerBuilder containerBuilder) { }
        protected virtual void Register() { }
        public virtual void Remove(global::System.Type arg0) { }
        public virtual void Replace(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void Replace(global::System.Type arg0, global::System.Type arg1, bool removeBindings) { }
        public virtual void Replace<T1, T2>() { }
        public virtual void Replace<T1, T2>(global::System.Action<dynamic> configureIconEnumerator) { }
        public virtual void Replace<T1, T2>(global::System.Action<dynamic> arg0, bool arg1) { }
        public virtual dynamic ResourKeys { get; set; }
        public virtual void SetAliases(global::System.Type arg0, dynamic arg1) { }
        public virtual void SetAliases(global::System.Type arg0, global::System.Type arg1, global::System.Type arg2) { }
        public virtual void SetAliases(global::System.Type arg0, global::System.Type arg1, global::System.Type arg2, global::System.Type arg3) { }
        public virtual void SetAliases<T>(dynamic arg0) { }
        public virtual void SetAliases<T>(global::System.Type arg0, global::System.Type arg1) { }
        public virtual void SetAliases<T>(global::System.Type arg0, global::System.Type arg1, global::System.Type arg2) { }
    }
}
