// Stands in for the plug-ins (placeholder until the replacements land).
