<?xml version="1.0" encoding="utf-8"?>
<!-- The GPIO page: the state, and the form fields that HttpPostHandler reads. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <head><title>GPIO pins</title></head>
      <body>
        <h1>GPIO pins</h1>
        <table>
          <xsl:for-each select="//*[not(*)]">
            <tr><td><xsl:value-of select="local-name(..)" /></td><td><xsl:value-of select="local-name()" /></td><td><xsl:value-of select="." /></td></tr>
          </xsl:for-each>
        </table>
        <form method="post">
          <xsl:for-each select="*[local-name()='Pins']/*">
            Pin <xsl:value-of select="position()" /> (<xsl:value-of select="*[local-name()='SensorPort']" />, <xsl:value-of select="*[local-name()='PinDirection']" />)
            output_set <input type="checkbox" name="output_set_{position()}" />
            <input type="submit" name="button_set_{position()}" value="Set" /><br />
          </xsl:for-each>
          <input type="submit" name="SetValues" value="Set all" />
        </form>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
