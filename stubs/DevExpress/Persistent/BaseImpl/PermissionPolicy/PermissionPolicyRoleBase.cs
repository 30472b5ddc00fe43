// Part of the DevExpress XPO stand-in (written from this repo's callers): the security role type whose assembly 023/024 hand to UpdateSchema.
namespace DevExpress.Persistent.BaseImpl.PermissionPolicy
{
    /// <summary>Only its assembly is used (typeof(PermissionPolicyRoleBase).Assembly); it holds no persistent classes.</summary>
    public abstract class PermissionPolicyRoleBase
    {
        public string Name { get; set; }
    }
}
