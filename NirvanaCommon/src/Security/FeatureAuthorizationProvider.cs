/*
 * Answers which roles may use a named feature and what access properties apply, using a role map
 * deserialized from an XML file. The file name comes from the FeatureRoleMap setting and is
 * resolved under the application root. FeatureMap loads the map lazily and keeps it in application
 * state under a fixed key, registered together with the file path. FeatureNeedsRoles lists the
 * role names configured for a feature. GetSecurityPropertiesForFeature starts from the feature's
 * defaults and, when role names are passed in, overlays the settings of the lowest-ranked matching
 * role. Without the file, every feature gets an empty role list and plain FeatureProperties.
 */
namespace Nirvana.Common.Security {
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;
    using Core.Common;
    using Core.Security;
    using Core.Security.Map;
    using Core.State;
    using Properties;

    /// <summary>
    /// The FeatureAuthorizationProvider implements the <see cref="IFeatureAuthorizationProvider"/> by looking up their configuration in an XML file.
    /// </summary>
    /// <remarks>
    /// The file is read from the application root directory, using the file name given by the FeatureRoleMap setting.
    /// </remarks>
    public class FeatureAuthorizationProvider : IFeatureAuthorizationProvider {
        /// <summary>
        /// Key under which the deserialized map is held in application state.
        /// </summary>
        const string featuresKey = "__KF_FeatureMapKey__";

        /// <summary>
        /// Returns null while the file is absent. Null is never stored, so each access checks the
        /// file again.
        /// </summary>
        static Map FeatureMap {
            get {
                Map map;
                // The as-cast makes a missing entry, or any non-Map value under the key, trigger a
                // fresh load.
                if ((map = StateManager.Application.GetDependent(featuresKey) as Map) == null) {
                    map = LoadMap();
                }
                return map;
            }
        }

        /// <summary>
        /// Compares names exactly and case-sensitively, returns the first match, and returns null
        /// when nothing matches.
        /// </summary>
        static Feature FindFeature(Map map, string name) {
            using (Tracing.NewTraceInputs(map, name)) {
                Feature feature = null;
                foreach (Feature f in map.Feature) {
                    if (f.name == name) {
                        feature = f;
                        break;
                    }
                }
                return feature;
            }
        }

        /// <summary>
        /// Serializes loads. The cache check in FeatureMap runs outside this lock, so concurrent
        /// misses each load and register the map in turn.
        /// </summary>
        static readonly object _sync = new object();

        static Map LoadMap() {
            using (Tracing.NewTraceInputs()) {
                lock (_sync) {
                    string path = Path.Combine(Utils.ApplicationRootDirectory, Settings.Default.FeatureRoleMap);
                    if (File.Exists(path)) {
                        XmlSerializer serializer = new XmlSerializer(typeof(Map));
                        Map map;
                        using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                            // With a null XmlResolver, the reader does not fetch external
                            // resources such as DTDs referenced by the file.
                            map = serializer.Deserialize(new XmlTextReader(fs) { XmlResolver = null }) as Map;
                        }

                        // Later FeatureMap calls get this instance from application state instead
                        // of reading the file.
                        StateManager.Application.AddDependent(featuresKey, map, new[] { path });
                        return map;
                    }
                    // No file means no map, and nothing is cached.
                    return null;
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureAuthorizationProvider"/> class.
        /// </summary>
        public FeatureAuthorizationProvider() {}

        /// <summary>
        /// Returns the allowed roles that may access the specified feature.
        /// </summary>
        /// <param name="feature">The feature which whose roles should be returned.</param>
        /// <param name="userContext">A context containing additional information about the user being checked.</param>
        /// <returns>An array of roles permitted, or an empty array in case the needed roles could not be determined.</returns>
        public virtual string[] FeatureNeedsRoles(string feature, object userContext) {
            using (Tracing.NewTraceInputs(feature, userContext)) {
                // Stays empty when there is no map, the feature is unknown, or the feature lists
                // no roles.
                string[] allowedRoles = new string[] { };

                Map map = FeatureMap;
                if (map != null) {
                    Feature fm = FindFeature(map, feature);
                    // For example, a feature listing Admin then User yields ["Admin", "User"] in
                    // file order.
                    if (fm != null && fm.Role.Length > 0) {
                        allowedRoles = new string[fm.Role.Length];
                        for (int i = 0; i < allowedRoles.Length; ++i) {
                            allowedRoles[i] = fm.Role[i].name;
                        }
                    }
                }

                return allowedRoles;
            }
        }

        /// <summary>
        /// Determines the security resourceSecurityProperties for the specified resource.
        /// </summary>
        /// <param name="feature">The feature to get the resource resourceSecurityProperties for.</param>
        /// <param name="allowedRolesForCurrentUser">An array of roles that is allowed to access the resource as provided by <see cref="FeatureNeedsRoles"/>.</param>
        /// <param name="userContext">A context containing additional information about the user being checked.</param>
        /// <returns>The security resource resourceSecurityProperties for the specified feature.</returns>
        public virtual IFeatureProperties GetSecurityPropertiesForFeature(string feature, string[] allowedRolesForCurrentUser, object userContext) {
            // An unknown feature gets this object with only its own initial values.
            FeatureProperties resourceSecurityProperties = new FeatureProperties();
            Map map = FeatureMap;
            Feature featureResource = map != null ? FindFeature(map, feature) : null;
            if (featureResource == null) {
                return resourceSecurityProperties;
            }

            // The Specified flags mark optional attributes, so only values actually present in the
            // XML overwrite the defaults.
            if (featureResource.defaultMandatorySpecified) {
                resourceSecurityProperties.Mandatory = featureResource.defaultMandatory;
            }
            if (featureResource.defaultVisibleSpecified) {
                resourceSecurityProperties.Visible = featureResource.defaultVisible;
            }

            // "W" means read-write, "R" means read-only, and any other non-empty code also falls
            // back to read-only.
            if (!string.IsNullOrEmpty(featureResource.defaultAction)) {
                switch (featureResource.defaultAction) {
                    case "R":
                        resourceSecurityProperties.Action = ActionType.ReadOnly;
                        break;
                    case "W":
                        resourceSecurityProperties.Action = ActionType.ReadWrite;
                        break;
                    default:
                        resourceSecurityProperties.Action = ActionType.ReadOnly;
                        break;
                }
            }

            // An empty role array keeps the feature defaults. Otherwise the chosen role overwrites
            // only the values it specifies, and the rest keep the defaults set above.
            if (allowedRolesForCurrentUser.Length == 0) {
                // Use the features default settings.
                SetSecurityPropertiesBasedOnFeatureDefaults(resourceSecurityProperties, featureResource);
            } else {
                SetSecurityPropertiesBasedOnRoleSettings(resourceSecurityProperties, FindMostImportantValidRole(featureResource, allowedRolesForCurrentUser));
            }

            return resourceSecurityProperties;
        }

        /// <summary>
        /// Applies the role's action code with the same mapping as the feature default, then its
        /// visible and mandatory flags where present.
        /// </summary>
        static void SetSecurityPropertiesBasedOnRoleSettings(FeatureProperties resourceSecurityProperties, Role role) {
            if (!string.IsNullOrEmpty(role.action)) {
                switch (role.action) {
                    case "R":
                        resourceSecurityProperties.Action = ActionType.ReadOnly;
                        break;
                    case "W":
                        resourceSecurityProperties.Action = ActionType.ReadWrite;
                        break;
                    default:
                        resourceSecurityProperties.Action = ActionType.ReadOnly;
                        break;
                }
            }
            if (role.visibleSpecified) {
                resourceSecurityProperties.Visible = role.visible;
            }
            if (role.mandatorySpecified) {
                resourceSecurityProperties.Mandatory = role.mandatory;
            }
        }

        /// <summary>
        /// Reapplies the feature-level defaults with the same rules used in
        /// GetSecurityPropertiesForFeature.
        /// </summary>
        static void SetSecurityPropertiesBasedOnFeatureDefaults(FeatureProperties resourceSecurityProperties, Feature feature) {
            if (!string.IsNullOrEmpty(feature.defaultAction)) {
                switch (feature.defaultAction) {
                    case "R":
                        resourceSecurityProperties.Action = ActionType.ReadOnly;
                        break;
                    case "W":
                        resourceSecurityProperties.Action = ActionType.ReadWrite;
                        break;
                    default:
                        resourceSecurityProperties.Action = ActionType.ReadOnly;
                        break;
                }
            }
            if (feature.defaultVisibleSpecified) {
                resourceSecurityProperties.Visible = feature.defaultVisible;
            }
            if (feature.defaultMandatorySpecified) {
                resourceSecurityProperties.Mandatory = feature.defaultMandatory;
            }
        }

        /// <summary>
        /// With one role name, returns the role with that exact name, or null if none matches. With
        /// several names, picks the matching role with the lowest rank.
        /// </summary>
        static Role FindMostImportantValidRole(Feature feature, string[] allowedRolesForCurrentUser) {
            Role useRole = null;

            if (allowedRolesForCurrentUser.Length == 1) {
                foreach (Role r in feature.Role) {
                    if (r.name == allowedRolesForCurrentUser[0]) {
                        useRole = r;
                        break;
                    }
                }
            } else {
                // find the most important of the valid roles
                int highestRank = 9999;
                // If no role matches, or every match has a rank of 9999 or more, this stays 0 and
                // the feature's first role is returned.
                int highestRankIndex = 0;
                for (int i = 0; i < feature.Role.Length; ++i) {
                    for (int j = 0; j < allowedRolesForCurrentUser.Length; ++j) {
                        if ((feature.Role[i].name == allowedRolesForCurrentUser[j]) && (feature.Role[i].rank < highestRank)) {
                            highestRank = feature.Role[i].rank;
                            highestRankIndex = i;
                        }
                    }
                }
                // For example, roles Viewer (rank 5) and Editor (rank 2) with names ["Viewer",
                // "Editor"] select Editor.
                useRole = feature.Role[highestRankIndex];
            }

            return useRole;
        }
    }
}
