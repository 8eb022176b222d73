namespace BRITEVEX.Migration.Command
{
    using System.Threading.Tasks;
    
    using BRITEVEX.Migration.API.Model;

    /// <summary> Interface represents Migration with user login workflow command to migrate to the target game. </summary>
    public interface IMigrationWithLoginToSourceCommand
    {
        /// <summary> Executes migration logic. </summary>
        Task<MigrationStatus> Migrate();
    }
}
