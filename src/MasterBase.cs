/*
 * Sets an object's properties from name/value string pairs by reflection, converting each value to
 * the property's int, float or string type.
 */
using System.Globalization;
using System.Reflection;
using System.Collections.Generic;


public class MasterBase {
	public void Load( Dictionary<string, string> param ) {
		foreach ( string key in param.Keys )
			SetField (key, param [key]);
	}

	private void SetField( string key, string value ){
		// Each key must name a property of the runtime type; otherwise fi is null and reading
		// PropertyType throws. Properties of any other type are left unset.
		PropertyInfo fi = GetType().GetProperty (key, BindingFlags.Instance|BindingFlags.NonPublic|BindingFlags.Public );
		if (fi.PropertyType == typeof(int)) {
			fi.SetValue (this, int.Parse (value, CultureInfo.InvariantCulture), null);
		} else if(fi.PropertyType == typeof(string)) {
			fi.SetValue (this, value, null);
		} else if(fi.PropertyType == typeof(float)) {
			fi.SetValue (this, float.Parse (value, CultureInfo.InvariantCulture), null);
		}
	}
}
