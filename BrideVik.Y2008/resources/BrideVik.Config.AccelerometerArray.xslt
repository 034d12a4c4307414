<?xml version="1.0" encoding="utf-8"?>
<!-- The accelerometers page: the state, and the form fields that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>Accelerometers</title></head>
      <body>
        <h1>Accelerometers</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <form method="post">
          <input type="hidden" name="Action" value="VEXAccel" />
          <xsl:for-each select="*[local-name()='Sensors']/*">
            Gain <xsl:value-of select="position()" /> <input type="text" name="Gain{position()}" value="1.5" />
          </xsl:for-each>
          <input type="submit" name="button_set_all" value="Set all" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
