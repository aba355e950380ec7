/*
 * Throws ArgumentNullException naming the parameter when the value is null.
 */
using System;

namespace Cyteren.Validate {
  public static class Validate {
    public static void NotNull(object value, string name) {
      if (value == null) {
        throw new ArgumentNullException(name);
      }
    }
  }
}
